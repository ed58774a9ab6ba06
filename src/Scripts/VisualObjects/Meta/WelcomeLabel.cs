/*
 * Shows the localized greeting followed by the selected player's id and refreshes it on each
 * selection change. It subscribes in Awake and unsubscribes in OnDestroy.
 */
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;

namespace TimeManagerEngine{
	public class WelcomeLabel : MonoBehaviour {
		
		public tk2dTextMesh label;
		public Text labelUI;
		
		void Awake(){
			Player.Instance.event_selectedIdChanged += UpdateLabel;
			UpdateLabel (Player.Instance.SelectedId);
		}
		void OnDestroy(){
			Player.Instance.event_selectedIdChanged -= UpdateLabel;
		}

		void UpdateLabel(string id) {
			string title = LocalizationManager.GetLocalizedString ("title_txt_hello");
			if (id != null) {
				title += id;
			}
			if (label) label.text = title;
			if (labelUI) labelUI.text = title;
		}
	}
}
