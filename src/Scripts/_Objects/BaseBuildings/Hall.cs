using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Shows or hides infoPanel, which must be assigned in the inspector.
	/// </summary>
	public class Hall : BaseBuilding
	{
		public GameObject infoPanel;

		public void ShowInfoPanel()
		{
			infoPanel.SetActive(true);
		}

		public void HideInfoPanel()
		{
			infoPanel.SetActive(false);
		}
	}
}
