namespace TimeManagerEngine
{
	public class Hall : BaseBuilding
	{
		public void ShowInfoPanel()
		{
		}

		public void HideInfoPanel()
		{
		}
	}
}
