/*
 * Credits window whose OK button switches the single window manager back to SettingsPanel.
 */
using UnityEngine;
using TimeManagerEngine;

namespace TimeManagerEngine
{
    public class CreditsPanel : wqWindowCustomClip
    {


        public void OnButtonOk_Clicked()
        {
            wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo("SettingsPanel");
        }
    }
}
