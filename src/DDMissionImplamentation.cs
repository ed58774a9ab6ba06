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

		void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		public void OpenPanel()
		{
			if (panel != null)
			{
				panel.SetActive(true);
			}
		}

		public void ClosePanel()
		{
			if (panel != null)
			{
				panel.SetActive(false);
			}
		}
	}
}
