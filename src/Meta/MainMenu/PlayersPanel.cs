using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Shows the profiles in fixed rows. Clicking a row selects that profile.
	/// </summary>
	public class PlayersPanel : wqWindowCustomClip {
		public List<tk2dTextMesh> playersElements;
		public List<GameObject> elementsBorders;
		[SerializeField] tk2dSpriteButton buttonNew;
		[SerializeField] tk2dSpriteButton buttonDelete;

		Dictionary<tk2dUIItem, tk2dTextMesh> cachedPlayerLabels;

		/// <summary>
		/// Each label in playersElements needs a tk2dUIItem. A missing component gives a null key,
		/// and a repeated item makes Add throw.
		/// </summary>
		void Start(){
			cachedPlayerLabels = new Dictionary<tk2dUIItem, tk2dTextMesh> ();
			foreach (var item in playersElements) {
				cachedPlayerLabels.Add (item.GetComponent<tk2dUIItem>(),item);
			}
		}

		protected override void OnStartShow ()
		{
			base.OnStartShow ();
			UpdateList ();
			UpdateButtons ();
		}

		/// <summary>
		/// Updates  all players lists of items.
		/// </summary>
		void UpdateList(){
			// All rows are hidden first, so rows left over from a deleted profile stay hidden.
			for(int i=0;i<playersElements.Count;i++){ playersElements[i].gameObject.SetActive(false); }

			int row = 0;
			// Rows are filled in Ids order. playersElements and elementsBorders need at least as
			// many entries as there can be profiles, or indexing throws.
			foreach(string playerId in Player.Instance.Ids) {
				if (row < Player.Instance.Ids.Count) {
					playersElements[row].gameObject.SetActive (true);
					playersElements [row].text = playerId;
					elementsBorders[row].SetActive(playersElements[row].text.Equals(Player.Instance.SelectedId));
				} else {
					playersElements[row].gameObject.SetActive (false);
				}
				row++;
			}

		}

		void UpdateButtons()
		{
			// New is disabled at MAX_IDS profiles. Delete is disabled with one or no profile, so
			// the last profile cannot be removed.
			if (Player.Instance.Ids.Count >= Player.MAX_IDS) {
				buttonNew.ButtonState = tk2dSpriteButton.eButtonState.kDisabled;
			} else {
				buttonNew.ButtonState = tk2dSpriteButton.eButtonState.kNormal;
			}

			if (Player.Instance.Ids.Count <= 1) {
				buttonDelete.ButtonState = tk2dSpriteButton.eButtonState.kDisabled;
			} else {
				buttonDelete.ButtonState = tk2dSpriteButton.eButtonState.kNormal;
			}
		}

		/// <summary>
		/// Selects the current player when the button from the list is clicked.
		/// </summary>
		public void OnPlayerElement_Clicked(tk2dUIItem item){
			// Clicking the profile that is already selected does nothing.
			if (Player.Instance.SelectedId.Equals (cachedPlayerLabels[item].text))
			{
				return;
			}
			Player.I.SelectPlayer (cachedPlayerLabels[item].text);
			UpdateList ();
		}
		/// <summary>
		/// Saves the param and hides this window when the button OK is clicked.
		/// </summary>
		public void OnButtonOk_Clicked(){
			Player.Instance.Save ();
			wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.HideWnd (this, true, false);
		}
		/// <summary>
		/// Hides this window and shows a window for creating a new player when a button Create is clicked.
		/// </summary>
		public void OnButtonCreate_Clicked(){
			wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo ("NewPlayerPanel", true, true);
		}
		/// <summary>
		/// Removes  a selected player and confirms removing.
		/// Configure params of the confirm panel.
		/// </summary>
		public void OnButtonDelete_Clicked(){
			// Mirrors the disabled Delete button, in case the handler is reached anyway.
			if (Player.Instance.Ids.Count == 1)
				return;
			// configuring of confirm panel
			GUIPanelsParams.confirmTitle	= LocalizationManager.GetLocalizedString ("profiles_txt_header_delete_player");
			// The selected id fills the {0} placeholder of the localized text.
			GUIPanelsParams.confirmBody		= string.Format(LocalizationManager.GetLocalizedString ("profiles_dlg_delete_confirm"), Player.Instance.SelectedId);
			GUIPanelsParams.OnConfirmYes	= OnDeleteConfirm_Yes;
			GUIPanelsParams.OnConfirmNo		= OnDeleteConfirm_No;
			// transit to the confirmation message
			wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo ("ConfirmPanel", true, true);
		}
		public void OnDeleteConfirm_Yes(){
			wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo ("PlayersPanel", true, true);
			// remove the player currently selected 
			Player.I.DeletePlayer ();
			// Refreshes rows and buttons for the new profile count after the delete.
			UpdateList ();
			UpdateButtons();
		}
		public void OnDeleteConfirm_No(){
			wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo ("PlayersPanel", true, true);
		}
	}
}
