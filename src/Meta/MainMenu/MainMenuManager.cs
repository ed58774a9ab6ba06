/*
 * Runs the main menu scene. Start sets which buttons appear for the platform and ProjectSettings,
 * plays the menu music and fades the black shadowScene overlay out; when the fade ends and no
 * player is selected, a profile is created on mobile or NewPlayerPanel opens elsewhere. Buttons
 * open panels through windowManager, and quitting goes through ConfirmPanel. Going to the map or
 * reloading fades shadowScene to black, stores the target scene in Player.I.NextScene and loads
 * the Loader scene. All three coroutines share shadowScene: FadeIn deactivates it at the end,
 * while the other two leave it opaque as the scene changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace TimeManagerEngine
{
	public class MainMenuManager : wqLocalSingletonBehaviour<MainMenuManager>
	{
		public wqWindowManager windowManager;

		[SerializeField] Animation	bottomPanelAnim;
		[SerializeField] tk2dSprite shadowScene;
		[SerializeField] GameObject exitButton;
		[SerializeField] GameObject trophyButton;
		[SerializeField] GameObject welcomeLabel;
		[SerializeField] GameObject profilesButton;
		[SerializeField] GameObject gameNameText;
		[SerializeField] GameObject creditsButton;

		public UnityEvent m_ShowCreditsEvent;

		// Use this for initialization
		void Start ()
		{
			// On phones and tablets the exit, welcome and profiles controls are hidden. Credits
			// are switched on for mobile and for UWP builds.
			if (Application.platform == RuntimePlatform.Android || 
				Application.platform == RuntimePlatform.IPhonePlayer)
            {                
				exitButton.SetActive(false);
				welcomeLabel.SetActive(false);
				profilesButton.SetActive (false);
			}

			if (Application.platform == RuntimePlatform.Android ||
			    Application.platform == RuntimePlatform.IPhonePlayer ||
			    BuildType.instance.type == BuildType.BuildTypes.UWP)
			{
				creditsButton.SetActive (true);
			}

			StartCoroutine(FadeIn());

			wqGlobalSingletonBehaviour<AudioManager>.I.PlayMusic (AudioClipId.music_main_menu);

			// The trophy button stays only when trophies are enabled. The game name follows
			// ProjectSettings, but only if the object is assigned.
			if (!wqGlobalSingletonBehaviour<ProjectSettings>.I.isTrophiesEnabled)
			{
				trophyButton.SetActive (false);
			}

			if (gameNameText)
			{
				gameNameText.SetActive (wqGlobalSingletonBehaviour<ProjectSettings>.I.showLocalizedGameName);
			}
		}
		
		/// <summary>
		/// Shows windows with players.
		/// </summary>
		public void OpenPlayerPanel() {
			windowManager.ShowWnd("PlayersPanel", true, false, true);
		}
		/// <summary>
		/// Shows window with achievements.
		/// </summary>
		public void OpenAchievementsPanel() {
			windowManager.ShowWnd("AchievementsPanel", true, false, true);
		}
		/// <summary>
		/// Shows window with game settings.
		/// </summary>
		public void OpenSettingsPanel() {
			windowManager.ShowWnd("SettingsPanel", true, false, true);
		}
		/// <summary>
		/// Transits to the map of levels
		/// </summary>
		public void MoveToMap() {
			// All windows are hidden first, then the screen fades to black and the next scene is
			// chosen.
			windowManager.HideAll(true);
			StartCoroutine(FadeOut(0));
		}
		/// <summary>
		/// Button handler: asks the player to confirm if he really wants to quit.
		/// </summary>
		public void OnButtonQuit_Click() {
			// configuring of confirm panel
			GUIPanelsParams.confirmTitle	= LocalizationManager.GetLocalizedString("title_txt_exit_header");
			GUIPanelsParams.confirmBody		= LocalizationManager.GetLocalizedString("title_dlg_exit_confirm");
			GUIPanelsParams.OnConfirmYes	= OnQuitConfirmYes_Clicked;
			GUIPanelsParams.OnConfirmNo		= OnQuitConfirmNo_Clicked;
			// transit to the confirmation message
			windowManager.ChangeWndTo ("ConfirmPanel", true, true);
		}
		/// <summary>
		/// Handler of confirmation of quitting (exit from the game).
		/// </summary>
		void OnQuitConfirmYes_Clicked() {
			// The player is saved before Application.Quit ends the app.
			windowManager.HideWnd ("ConfirmPanel", true);
			// save the current state of the player
			Player.Instance.Save();
			// exit the game :)
			Application.Quit();
		}
		/// <summary>
		/// Handler of confirmation of quitting (no exit from the game).
		/// </summary>
		void OnQuitConfirmNo_Clicked() {
			windowManager.HideWnd ("ConfirmPanel", true);
		}

		/// <summary>
		/// Starts fully black and lowers alpha by 1.5 per second, so the fade takes about 0.67 s.
		/// Mathf.Max holds alpha at exactly 0, which lets the loop end.
		/// </summary>
		IEnumerator FadeIn()
		{
			var col = new Color(0, 0, 0, 1);

			shadowScene.color = col;
			shadowScene.gameObject.SetActive(true);

			bottomPanelAnim.Play("bottom_panel_show");

			while (col.a > 0f)
			{
				shadowScene.color = col;
				col.a = Mathf.Max(0f, col.a - 1.5f * Time.deltaTime);
				yield return 0;
			}

			shadowScene.gameObject.SetActive(false);
			// The profile check runs only after the fade. With no selected player, mobile adds a
			// profile named Player directly and other platforms open NewPlayerPanel.
			if (string.IsNullOrEmpty(Player.Instance.SelectedId))
			{
				if (Application.platform == RuntimePlatform.Android || 
					Application.platform == RuntimePlatform.IPhonePlayer)
				{
					//mobail login see #15245
					Player.I.AddPlayer("Player");
				}
				else
				{
					//PC login as usual
					windowManager.ShowWnd("NewPlayerPanel", true, false, true);
				}
			}
		}

		public void ReloadThisScene()
		{
			StartCoroutine(Reload());
		}

		IEnumerator Reload()
		{
			Color col = new Color(0, 0, 0, 0);

			shadowScene.gameObject.SetActive(true);

			bottomPanelAnim.Play("bottom_panel_hide");

			// Alpha rises by 2 per second, reaching full black in about 0.5 s. Mathf.Min caps it
			// at 1, which lets the loop end.
			while (col.a < 1f)
			{
				shadowScene.color = col;
				col.a = Mathf.Min(1f, col.a + 2f*Time.deltaTime);
				yield return 0;
			}

			// The target scene is stored on the player before the Loader scene is loaded.
			Player.I.NextScene = "MainMenu";
			AnalyticsEvents.SendEvent(AnalyticsEvents.m_PlayingOnLevel + Player.I.CurrentLevel);
			Application.LoadLevel("Loader");
		}

		IEnumerator FadeOut(int mode)
		{
			Color col = new Color(0, 0, 0, 0);

			shadowScene.gameObject.SetActive(true);

			bottomPanelAnim.Play("bottom_panel_hide");

			while (col.a < 1f)
			{
				shadowScene.color = col;
				col.a = Mathf.Min(1f, col.a + 2f*Time.deltaTime);
				yield return 0;
			}

			// comicsShowed[0] is set to 1 and saved here, so Screensaver1 is chosen only while the
			// highest level is 1 and that flag is still 0. Past level_world4 with comicsShowed[7]
			// equal to 1, SecondaryMetaMap is used; any other case goes to MetaMap.
			if (Player.I.MaxAvailableLevel == 1 && Player.I.comicsShowed[0] == 0)
			{
				Player.I.NextScene = "Screensaver1";
				Player.I.comicsShowed[0] = 1;
				Player.I.Save();
			}
			else if (Player.I.CurrentLevel > Player.level_world4 && Player.I.comicsShowed[7] == 1)
			{
				Player.I.NextScene = "SecondaryMetaMap";
			}
			else
			{
				Player.I.NextScene = "MetaMap";
			}
			Application.LoadLevel("Loader");
		}

		public void OnButtonCredits_Clicked()
		{
			// What credits do is left to the listeners assigned to m_ShowCreditsEvent.
			m_ShowCreditsEvent.Invoke ();
		}
	}
}
