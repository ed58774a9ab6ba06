/*
 * Level spot on the map that redraws itself on start, on press, on release and whenever
 * MetaMapManager raises OnMapButtonUpdate. Clicking an unlocked spot makes it the current level
 * and asks the manager to refresh all buttons. Each redraw first keeps CurrentLevel on the same
 * side of level_world4 as this button. It then picks closed, plain or medal sprites from the stars
 * earned. For the current level it also moves the manager's select effect to this spot and shows
 * the flag and one star object per earned star.
 */
using UnityEngine;

namespace TimeManagerEngine{
	public class MapLevelButton : MonoBehaviour {
		
		public int levelNum;
		public Collider btnCollider;
		public Renderer btnRenderer;
		
		public tk2dSpriteCollectionData mapButtonAtlas;
		public tk2dBaseSprite buttonSprite;
		public tk2dBaseSprite FlagSprite;
		
		public GameObject flag;
		public GameObject starsGroup;
		public GameObject road;
		public GameObject[] stars;
		
		private tk2dUIItem uiItem;
		private int i;
		
		
		// Use this for initialization
		void Start () {
			uiItem = gameObject.GetComponent<tk2dUIItem>();
			
			uiItem.OnClick	+= HandleOnClick;
			uiItem.OnDown	+= HandleOnDown;
			uiItem.OnUp		+= HandleOnRelease;

			wqLocalSingletonBehaviour<MetaMapManager>.Instance.OnMapButtonUpdate	+= HandleOnMapButtonUpdate;
			HandleOnMapButtonUpdate ();

		}
		
		void HandleOnRelease ()
		{
			HandleOnMapButtonUpdate ();
		}
		
		void HandleOnDown ()
		{
			HandleOnMapButtonUpdate ();
		}
		
		void HandleOnClick ()
		{
			// A click on a locked level leaves CurrentLevel alone but still refreshes every
			// button.
			if (Player.Instance.MaxAvailableLevel >= levelNum) {
				Player.Instance.CurrentLevel = levelNum;
			}    
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.UpdateButtons ();
		}
		
		public void HandleOnMapButtonUpdate ()
		{
			Player currentPlayer = Player.Instance;
			// A button at or below level_world4 pulls a higher CurrentLevel back to level_world4,
			// and a button above it pushes a lower CurrentLevel to level_world4 + 1. A map whose
			// buttons all sit in the first part therefore always ends with CurrentLevel inside
			// that part.
			if (levelNum <= Player.level_world4 && currentPlayer.CurrentLevel > Player.level_world4)
			{
				currentPlayer.CurrentLevel = Player.level_world4;
			}
			if (levelNum > Player.level_world4 && currentPlayer.CurrentLevel <= Player.level_world4)
			{
				currentPlayer.CurrentLevel = Player.level_world4 + 1;
			}
			// Locked levels get the closed sprites and no flag or stars, whether or not they are
			// the current level.
			if (currentPlayer.MaxAvailableLevel < levelNum) {
				
				buttonSprite.SetSprite(mapButtonAtlas, "spot_1");
				FlagSprite.SetSprite(mapButtonAtlas, "Point_Closed");
				
				flag.SetActive (false);
				starsGroup.SetActive (false);
				
			} else {
				
				if (currentPlayer.CurrentLevel != levelNum) {
					
					// levelStars is indexed from zero while levelNum starts at 1, so level 1 reads
					// levelStars[0]. MAX_STARS or more gives gold, 2 gives silver, 1 gives bronze,
					// and anything else gives the open sprite.
					if(currentPlayer.levelStars[levelNum-1] >= Player.MAX_STARS){
						buttonSprite.SetSprite(mapButtonAtlas, "spot_5");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Gold");
					}else if(currentPlayer.levelStars[levelNum-1] == 2){
						buttonSprite.SetSprite(mapButtonAtlas, "spot_4");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Silver");
					}else if(currentPlayer.levelStars[levelNum-1] == 1){
						buttonSprite.SetSprite(mapButtonAtlas, "spot_3");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Bronze");
					}else{
						buttonSprite.SetSprite(mapButtonAtlas, "spot_2");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Open");
					}
					
					
					flag.SetActive (false);
					starsGroup.SetActive (false);
				} else {
					
					// Only the current level's button moves the shared select effect, so the
					// effect ends on that spot.
					wqLocalSingletonBehaviour<MetaMapManager>.Instance.selectEffect.transform.position = transform.position;
					
					if(currentPlayer.levelStars[levelNum-1] >= Player.MAX_STARS){
						buttonSprite.SetSprite(mapButtonAtlas, "spot_5");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Gold");
					}else if(currentPlayer.levelStars[levelNum-1] == 2){
						buttonSprite.SetSprite(mapButtonAtlas, "spot_4");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Silver");
					}else if(currentPlayer.levelStars[levelNum-1] == 1){
						buttonSprite.SetSprite(mapButtonAtlas, "spot_3");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Bronze");
					}else{
						buttonSprite.SetSprite(mapButtonAtlas, "spot_2");
						FlagSprite.SetSprite(mapButtonAtlas, "Point_Open");
					}
					
					// Stars are shown by count: with 2 earned, stars[0] and stars[1] are on and
					// the rest are off.
					for (i =0; i < stars.Length; i++) {
						if (i < currentPlayer.levelStars [levelNum - 1]) {
							stars [i].SetActive (true);
						} else {
							stars [i].SetActive (false);
						}
					}

					flag.SetActive (true);
					starsGroup.SetActive (true);
					
					// A negative star count hides the group that was just shown.
					if(currentPlayer.levelStars[levelNum-1] < 0){
						starsGroup.SetActive (false);
					}
				}
				
				
			}
			
		}
	}
}
