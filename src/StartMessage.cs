/*
 * Start message window whose OK button dismisses it and starts play.
 */
using System;
using UnityEngine;


namespace TimeManagerEngine
{
    public class StartMessage : wqWindowCustomClip
    {
		public Action ClickToStartGame;
        /// <summary>
        /// If the window manager has open containers, the window is hidden through the manager.
        /// Otherwise it closes the mission panel, deactivates itself and resets the time scale to
        /// 1. Both paths then show the game panel and invoke the optional callback.
        /// </summary>
        public void OnButtonOk_Click()
        {
            if (!wqLocalSingletonBehaviour<GameGUIManager>.I.windowManager.isContainersEmpty())
            {
                wqLocalSingletonBehaviour<GameGUIManager>.Instance.windowManager.HideWnd(this, true, false);
            }
            else
            {
				VelvoTec.Mission.DDMissionImplamentation.Instance.ClosePanel();

                gameObject.SetActive(false);
                wqGlobalSingletonBehaviour<AppTimer>.Instance.gameTimeScale = 1f;
                //play game and set timescale to 1!!!!
            }
			wqLocalSingletonBehaviour<GameGUIManager>.Instance.ShowGamePanel();

			if ( ClickToStartGame != null )
				ClickToStartGame();
        }

        protected override void OnStartHide()
        {
            base.OnStartHide();
            wqGlobalSingletonBehaviour<AppTimer>.Instance.gameTimeScale = 1f;
        }
    }
}
