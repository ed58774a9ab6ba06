/*
 * Yes/no dialog whose texts and callbacks come from static GUIPanelsParams fields, which the
 * opener fills before showing it. The title mesh is optional.
 */
namespace TimeManagerEngine
{
    using UnityEngine;

    public class ConfirmPanel : wqWindowCustomClip
    {
        [SerializeField]
        private tk2dTextMesh textTitle;

        [SerializeField]
        private tk2dTextMesh textBody;

        protected override void OnStartShow()
        {
            if (textTitle)
            {
                textTitle.text = GUIPanelsParams.confirmTitle;
                textTitle.Commit();
            }

            textBody.text = GUIPanelsParams.confirmBody;
            textBody.Commit();

            base.OnStartShow();
        }

        /// <summary>
        /// A set callback replaces the default close entirely, so that callback must close or
        /// change the window itself. Without one, the panel hides through MainMenuManager's window
        /// manager.
        /// </summary>
        public void OnButtonClick_Yes()
        {
            if (GUIPanelsParams.OnConfirmYes != null)
            {
                GUIPanelsParams.OnConfirmYes();
                return;
            }

            wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true);
        }

        public void OnButtonClick_No()
        {
            if (GUIPanelsParams.OnConfirmNo != null)
            {
                GUIPanelsParams.OnConfirmNo();
                return;
            }

            wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true);
        }
    }
}
