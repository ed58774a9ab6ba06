using UnityEngine;
using TimeManagerEngine;
using wq.Example.Tween;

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
