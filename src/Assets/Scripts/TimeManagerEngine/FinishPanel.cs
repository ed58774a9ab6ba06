/*
 * End-of-level result window. When it starts showing, it picks the win or lose title and the
 * continue button by the sign of currStarsAmount, where a negative value means a loss. It then
 * fills trophy slots from AchievementManager's earned list, recentres them and saves level data.
 * After the show finishes it sends an analytics event and reveals stars one by one. Continue and
 * restart both hide the window and return to the game, then advance to the next level or restart
 * the current one.
 */
namespace TimeManagerEngine
{
    using UnityEngine;
    using System.Collections;

    public class FinishPanel : wqWindowCustomClip
    {
        public GameObject buttonEye;
        public GameObject buttonGroupNormal;
        public GameObject buttonGroupExpert;
        public GameObject buttonContinue;
        public GameObject textTitle;
        public GameObject textTitleLose;

        public tk2dTextMesh NewCoinsText;

        public GameObject trophiesGroup;
        public GameObject[] stars;
        public AchievementElement[] trophies;

        private Vector3 pos = Vector3.zero;
        /// <summary>
        /// Overwritten in OnStartShow by the first trophy slot's distance from the group origin.
        /// </summary>
        private float trophiesOffsetX = 160f;

        private int i;
        private int counter;


        protected override void OnStartShow()
        {
            base.OnStartShow();

            if (buttonEye)
            {
                buttonEye.SetActive(false);
            }

            // A value of zero still counts as a win here. Only negative amounts show the lose
            // title and hide continue.
            buttonContinue.SetActive(Player.Instance.currStarsAmount >= 0);
            textTitle.SetActive(Player.Instance.currStarsAmount >= 0);
            textTitleLose.SetActive(Player.Instance.currStarsAmount < 0);

            trophiesOffsetX = Mathf.Abs(trophies[0].transform.localPosition.x);

            counter = 0;
            // Slot i shows the i-th earned achievement. Slots beyond the earned count are hidden,
            // and counter ends as the number shown.
            for (i = 0; i < trophies.Length; i++)
            {
                if (i < wqLocalSingletonBehaviour<AchievementManager>.I.earnedList.Count)
                {
                    trophies[i].Init(wqLocalSingletonBehaviour<AchievementManager>.I.earnedList[i]);
                    trophies[i].gameObject.SetActive(true);
                    counter++;
                }
                else
                {
                    trophies[i].gameObject.SetActive(false);
                }
            }

            pos = trophiesGroup.transform.localPosition;
            // Recentres a partly filled row. With the first slot at x = -160, one trophy moves the
            // group +160 and two move it +80. Zero or three-plus trophies leave it unchanged.
            if (counter == 1)
            {
                pos.x += trophiesOffsetX;
            }
            else if (counter == 2)
            {
                pos.x += trophiesOffsetX / 2;
            }
            trophiesGroup.transform.localPosition = pos;

            Player.I.SaveLevelData();
        }

        protected override void OnFinishShow()
        {
            base.OnFinishShow();

            AnalyticsEvents.SendEvent(AnalyticsEvents.m_LevelStars + Player.I.CurrentLevel + " - " + Player.I.currStarsAmount);

            StartCoroutine(IE_ShowStars());
        }

        public void OnButtonContinue_Click()
        {
            // The window is hidden and control returned to the game before LevelDataManager loads
            // the next level.
            wqLocalSingletonBehaviour<GameGUIManager>.Instance.windowManager.HideWnd(this, true);
            wqLocalSingletonBehaviour<GameGUIManager>.Instance.MoveToGame();
            wqLocalSingletonBehaviour<LevelDataManager>.Instance.NextLevel();
        }

        public void OnButtonRestart_Click()
        {
            AnalyticsEvents.SendEvent(AnalyticsEvents.m_RestartLevel + Player.I.CurrentLevel);
            wqLocalSingletonBehaviour<GameGUIManager>.Instance.windowManager.HideWnd(this, true);
            wqLocalSingletonBehaviour<GameGUIManager>.Instance.MoveToGame(true);
            wqLocalSingletonBehaviour<LevelDataManager>.Instance.RestartLevel();
        }

        private IEnumerator IE_ShowStars()
        {
            // Waits 0.2 s before each star, so three stars take 0.6 s. A negative or zero amount
            // shows none. stars must hold at least currStarsAmount entries.
            for (i = 0; i < Player.Instance.currStarsAmount; i++)
            {
                yield return new WaitForSeconds(0.2f);
                stars[i].SetActive(true);
            }
        }


    }
}
