/*
 * Moves a cloud rightward at a speed set by its index and respawns it at a random spot on the left
 * once x reaches 2000.
 */
using UnityEngine;

namespace TimeManagerEngine{
	public class SkyCloud : MonoBehaviour {
		Vector3 pos = Vector3.zero;
		public int index = 1;
		
		public tk2dSpriteCollectionData cloudAtlas;
		public tk2dBaseSprite cloudSprite;		
		float speed;
		
		void Start () {
			pos = transform.position;
			Init (false);
		}

		/// <summary>
		/// Index 2, 3 and 4 give speeds 50, 70 and 90; any other index gives 30. With isChangePos
		/// false only the speed is set, so the first pass starts from the scene position.
		/// </summary>
		public void Init(bool isChangePos = true)
		{
			speed = 30;
			if(index == 2){
				speed = 50;
			}else if(index == 3){
				speed = 70;
			}else if(index == 4){
				speed = 90;
			}
			
			if (!isChangePos)
				return;

			pos.x = Random.Range (-1700f, -3700f);
			// Indices below 3 respawn between y 220 and 420; the rest respawn between 450 and 650.
			if (index < 3) {
				pos.y = Random.Range (220f, 420f);
			} else {
				pos.y = Random.Range (450f, 650f);
			}
		}
		
		void Update () {
			pos.x += speed * wqGlobalSingletonBehaviour<AppTimer>.Instance.guiDTime;
			transform.position = pos;
			
			if (pos.x >= 2000) {
				Init (true);
			}
		}
	}
}
