using UnityEngine;

namespace TimeManagerEngine
{
    public class wqSingleWindowManager : wqLocalSingletonBehaviour<wqSingleWindowManager>
    {
        public wqWindowManager wndManager;

        public override void DoAwake()
        {
            base.DoAwake();
            if (wndManager == null)
            {
                wndManager = GetComponent<wqWindowManager>();
            }
        }
    }
}
