/*
 * Static slots shared by callers and the confirm and message panels; titles, bodies and button
 * callbacks stay set until overwritten.
 */
namespace TimeManagerEngine
{
	public static class GUIPanelsParams
	{
		public static string confirmTitle = "";
		public static string confirmBody = "";

		public static string messageTitle = "";
		public static string messageBody = "";

		public static GUIPanelsParams.PanelButtonClick OnConfirmYes;
		public static GUIPanelsParams.PanelButtonClick OnConfirmNo;
		public static GUIPanelsParams.PanelButtonClick OnMessageOk;

		public delegate void PanelButtonClick();
	}
}
