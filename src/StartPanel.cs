/*
 * Level start window. Each time it is enabled, it fills the title, level description, world
 * picture and land name for the player's current level and lists the level's tasks with their
 * amounts. OK hides it, opens the mission panel and shows the start message.
 */
using UnityEngine;
using UnityEngine.UI;
namespace TimeManagerEngine
{
    public class StartPanel : wqWindowCustomClip
    {
		public Animation _boosts;
        public tk2dTextMesh textTitle;
		public tk2dTextMesh startLevelText;
		public UnityEngine.UI.Text textTitleUI;
		public UnityEngine.UI.Text startLevelTextUI;
	    public tk2dSpriteCollectionData startPicturesAtlas;
		public tk2dBaseSprite startPictureSprite;

		public tk2dTextMesh[] tasks;
		public tk2dTextMesh Land;

		public UnityEngine.UI.Text[] tasksTexts;

		private int i;

		void OnEnable()
		{
			// The localized header is a format string that receives the level number. The
			// description key uses a two-digit number, so level 7 reads start_txt_level07.
			textTitle.text = string.Format(LocalizationManager.GetLocalizedString("goal_txt_header"), Player.Instance.CurrentLevel);
			textTitle.Commit();
			startLevelTextUI.text = LocalizationManager.GetLocalizedString("start_txt_level" + Player.Instance.CurrentLevel.ToString("00"));

			string spriteName;
			string landText;
			// The world is the first one whose threshold the level does not exceed; any level
			// above level_world4 gets world 5.
			if (Player.I.CurrentLevel <= Player.level_world1)
			{
				spriteName = "sp_world01";
				landText = "game_start_panel_land01";
			}
			else if (Player.I.CurrentLevel <= Player.level_world2)
			{
				spriteName = "sp_world02";
				landText = "game_start_panel_land02";
			}
			else if (Player.I.CurrentLevel <= Player.level_world3)
			{
				spriteName = "sp_world03";
				landText = "game_start_panel_land03";
			}
			else if (Player.I.CurrentLevel <= Player.level_world4)
			{
				spriteName = "sp_world04";
				landText = "game_start_panel_land04";
			}
			else
			{
				spriteName = "sp_world05";
				landText = "game_start_panel_land05";
			}

			startPictureSprite.SetSprite(startPicturesAtlas, spriteName);
			Land.text = LocalizationManager.GetLocalizedString(landText);

			// Each task row's parent is hidden first and shown again only for a task type other
			// than NONE, so rows from an earlier level do not linger. tasks must have at least as
			// many entries as taskType.
			for (i = 0; i < wqLocalSingletonBehaviour<TaskManager>.Instance.taskType.Length; i++)
			{
				tasks[i].gameObject.transform.parent.gameObject.SetActive(false);

				if (wqLocalSingletonBehaviour<TaskManager>.Instance.taskType[i] != TaskType.NONE)
				{
					tasks[i].text = "^c620F" + LocalizationManager.GetLocalizedString(GameConsts.TaskToString(wqLocalSingletonBehaviour<TaskManager>.Instance.taskType[i])) +
					"^c00DF (" + wqLocalSingletonBehaviour<TaskManager>.Instance.taskAmount[i] + ")";
					tasks[i].Commit();
					tasks[i].gameObject.transform.parent.gameObject.SetActive(true);
				}
			}
		}

        public void OnButtonOk_Click()
        {
            wqLocalSingletonBehaviour<GameGUIManager>.Instance.windowManager.HideWnd(this, true, false);
			VelvoTec.Mission.DDMissionImplamentation.Instance.OpenPanel();

                // The UI blocker is set just before ShowWnd for the start message and cleared
                // right after.
                wqLocalSingletonBehaviour<GameGUIManager>.Instance.UIBlockerSetActive(true);
                wqLocalSingletonBehaviour<GameGUIManager>.Instance.windowManager.ShowWnd("StartMessage", true, false, false);
                wqLocalSingletonBehaviour<GameGUIManager>.Instance.UIBlockerSetActive(false);
        }

    }
}            
