/*
 * Achievements window that hides the shared achievement tooltip when the window starts to show and
 * again before the window closes.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class AchievementsPanel : wqWindowCustomClip
    {
        protected override void OnStartShow()
        {
            base.OnStartShow();

            AchievementDescription.Instance.Hide();
        }

        public void OnButtonOk_Clicked()
        {
            AchievementDescription.Instance.Hide();
            wqSingleWindowManager.Instance.wndManager.HideWnd(this);
        }
    }
}
