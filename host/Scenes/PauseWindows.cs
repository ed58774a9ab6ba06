/*
 * Fills a level's GUI window manager with a pause panel and a confirm dialog, then adds settings
 * and credits through MenuWindows.AddSettings, after pairing the manager with a
 * wqSingleWindowManager.
 */
using TimeManagerEngine;

namespace Host
{
    // The level's pause windows: pause, confirm, settings with credits, on the game GUI's window manager.
    public static class PauseWindows
    {
        public static void Add(wqWindowManager windows)
        {
            // Here the window manager is passed in, so this method attaches the single-window
            // helper instead of a scene builder doing it.
            windows.gameObject.AddComponent<wqSingleWindowManager>().wndManager = windows;

            PausePanel pause = Kit.Window<PausePanel>(windows, "PausePanel");
            Kit.Label(pause.gameObject, "Title", "pause_txt_header");
            Kit.Button(pause.gameObject, "Continue", pause, "OnButtonContinue_Click");
            Kit.Button(pause.gameObject, "Restart", pause, "OnButtonRestart_Click");
            Kit.Button(pause.gameObject, "Settings", pause, "OnButtonSettings_Clicked");
            Kit.Button(pause.gameObject, "Map", pause, "OnButtonMap_Clicked");
            Kit.Button(pause.gameObject, "Menu", pause, "OnButtonMenu_Clicked");
            // Of the pause buttons, only Guide is kept on the panel, as guideBtn.
            pause.guideBtn = Kit.Button(pause.gameObject, "Guide", pause, "OnButtonGuide_Click").gameObject;

            ConfirmPanel confirm = Kit.Window<ConfirmPanel>(windows, "ConfirmPanel");
            Kit.Set(confirm, "textTitle", Kit.Text(confirm.gameObject, "Title"));
            Kit.Set(confirm, "textBody", Kit.Text(confirm.gameObject, "Body"));
            Kit.Button(confirm.gameObject, "Yes", confirm, "OnButtonClick_Yes");
            Kit.Button(confirm.gameObject, "No", confirm, "OnButtonClick_No");

            MenuWindows.AddSettings(windows);
        }
    }
}
