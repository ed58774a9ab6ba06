/*
 * Handles the map screen's play and back buttons, and relays UpdateButtons to every
 * OnMapButtonUpdate listener.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class MetaMapManager : wqLocalSingletonBehaviour<MetaMapManager>
	{
		public wqWindowManager windowManager;
		public GameObject selectEffect;

		public event Action OnMapButtonUpdate;

		public void UpdateButtons()
		{
			if (OnMapButtonUpdate != null)
			{
				OnMapButtonUpdate();
			}
		}

		public void OnButtonPlay_Clicked()
		{
			// Levels are numbered from 1, so level 1 reads levelUnlock[0]; a 0 there blocks play
			// unless the game was bought.
			if (Player.I.levelUnlock[Player.I.CurrentLevel - 1] == 0 && !Player.I.isGameBought)
			{
				windowManager.ShowWnd("LockMessagePanel", true, false, true);
				return;
			}
			// The target scene is stored in Player.I.NextScene, and then the Loader scene is
			// loaded.
			Player.I.NextScene = "Game_temp";
			Application.LoadLevel("Loader");
		}

		public void OnButtonBack_Clicked()
		{
			Player.I.NextScene = "MainMenu";
			Application.LoadLevel("Loader");
		}
	}
}
