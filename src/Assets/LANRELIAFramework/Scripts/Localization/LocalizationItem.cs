/*
 * Pushes the localized text for stringId into a tk2dTextMesh or a UI Text on the same object, on
 * Start and again whenever StringId is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TimeManagerEngine
{
	public class LocalizationItem : MonoBehaviour
	{
		[SerializeField]
		string stringId;

		public string StringId
		{
			get
			{
				return stringId;
			}
			set
			{
				stringId = value;
				Localize();
			}
		}

		void Start()
		{
			Localize();
		}

		[ContextMenu("Localize")]
		void Localize()
		{
			// A tk2dTextMesh takes priority: when one is attached, any UI Text on the object is
			// left untouched.
			tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();

			if (textMesh != null)
			{
				textMesh.text = LocalizationManager.GetLocalizedString(stringId);
				textMesh.Commit();
				return;
			}

			Text textItem = GetComponent<Text>();
			if (textItem)
			{
				textItem.text = LocalizationManager.GetLocalizedString(stringId);
			}
		}

	}

}
