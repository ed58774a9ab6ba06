using UnityEngine;

namespace TimeManagerEngine{
	/// <summary>
	/// Window for typing a new profile name.
	/// </summary>
	public class NewPlayerPanel : wqWindowCustomClip {

		[SerializeField] tk2dSpriteButton	cancelButton;
		[SerializeField] tk2dUITextInput	nameInput;

		bool isFirstLaunch;

		protected override void Awake()
		{
			base.Awake ();

			nameInput.emptyDisplayText = LocalizationManager.GetLocalizedString ("profiles_dlg_type_here");
		}
		protected override void OnStartShow ()
		{
			nameInput.Text = "";
			// With no profiles yet there is nothing to go back to, so cancel is disabled.
			// isFirstLaunch makes OK just close this window instead of opening PlayersPanel.
			if (Player.Instance.Ids.Count <= 0)
			{
				cancelButton.ButtonState = tk2dSpriteButton.eButtonState.kDisabled;
				isFirstLaunch = true;
			}
			else
			{
				cancelButton.ButtonState = tk2dSpriteButton.eButtonState.kNormal;
				isFirstLaunch = false;
			}
			base.OnStartShow ();
		}

		/// <summary>
		/// Handles the event of clicking button OK in this window: defines a player, makes 
		/// changes in memory and then changes this window to the PlayersPanel.
		/// </summary>
		public void OnButtonOk_Clicked(){
			// The name is trimmed before it is checked and stored, so " Bob" and "Bob" clash, and
			// a name of only spaces counts as empty.
			if (nameInput.Text.Trim() != "") {
				if (Player.Instance.Ids.Contains (nameInput.Text.Trim())) {
					// player exists: error message
					GUIPanelsParams.messageTitle	= LocalizationManager.GetLocalizedString ("profiles_txt_header_error");
					GUIPanelsParams.messageBody		= LocalizationManager.GetLocalizedString ("profiles_dlg_exist");
					GUIPanelsParams.OnMessageOk		= OnMessageOk_Clicked;
					wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ChangeWndTo("MessagePanel", true, true);
					return;
				}
				// add the player
				Player.Instance.AddPlayer (nameInput.Text.Trim());
			} else {
				GUIPanelsParams.messageTitle	= LocalizationManager.GetLocalizedString ("profiles_txt_header_error");
				GUIPanelsParams.messageBody		= LocalizationManager.GetLocalizedString ("profiles_dlg_name_empty");
				GUIPanelsParams.OnMessageOk		= OnMessageOk_Clicked;
				wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ChangeWndTo("MessagePanel", true, true);
				return;
			}
			// changes the window to the panel with the list of all players instead of this window
			if (isFirstLaunch)
			{
				wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true, false);
				isFirstLaunch = false;
			}
			else
			{
				wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ChangeWndTo("PlayersPanel", true, true);
			}
		}
		/// <summary>
		/// Handles the event of clicking button CANCEL: returns back to the PlayerPanel without changes. 
		/// The changes are forbidden into Player at this point!
		/// </summary>
		public void OnButtonCancel_Clicked(){
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ChangeWndTo("PlayersPanel", true, true);
		}

		// messages handlers ---------

		public void OnMessageOk_Clicked() {
			// Returns here after the error message. OnStartShow clears the typed text.
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ChangeWndTo("NewPlayerPanel", true, true);
		}
	}
}
