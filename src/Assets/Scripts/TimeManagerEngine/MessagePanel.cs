namespace TimeManagerEngine
{
    using UnityEngine;

    public class MessagePanel : wqWindowCustomClip
    {
        [SerializeField]
        private tk2dTextMesh textTitle;

        [SerializeField]
        private tk2dTextMesh textBody;

        protected override void OnStartShow()
        {
            if (textTitle)
            {
                textTitle.text = GUIPanelsParams.messageTitle;
                textTitle.Commit();
            }

            textBody.text = GUIPanelsParams.messageBody;
            textBody.Commit();

            base.OnStartShow();
        }

        public void OnButtonClick_Ok()
        {
            if (GUIPanelsParams.OnMessageOk != null)
            {
                GUIPanelsParams.OnMessageOk();
                return;
            }

            wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true);
        }

        public void QuitApplication()
        {
#if UNITY_EDITOR
            UnityEditor.EditorApplication.isPlaying = false;
#else
                Application.Quit();
#endif
        }
    }
}
