/*
 * Opens and closes one panel object; the static Instance points at whichever of these components
 * woke last.
 */
using UnityEngine;

namespace VelvoTec.Mission
{
	public class DDMissionImplamentation : MonoBehaviour
	{
		public static DDMissionImplamentation Instance { get; private set; }

		public GameObject panel;

		void Awake()
		{
			Instance = this;
		}

		public void OpenPanel()
		{
			panel.SetActive(true);
		}

		public void ClosePanel()
		{
			panel.SetActive(false);
		}
	}
}
