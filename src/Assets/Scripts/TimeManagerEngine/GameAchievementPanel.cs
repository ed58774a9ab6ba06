/*
 * Slides in an achievement notice with a sound, either by tweening anim's transform to posYShow
 * with DOTween or by playing a legacy animation clip. It holds for 2 s, then waits while the
 * AchievementDescription panel is active and slides out the same way. A further 0.5 s pause
 * follows before IsAnimate turns false, so callers polling IsAnimate see the notice as busy for
 * the whole sequence.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace TimeManagerEngine
{
    public class GameAchievementPanel : MonoBehaviour
    {

        public AchievementElement trophieIcon;
        public Animation anim;

        private bool isAnimate;

        public bool IsAnimate
        {
            get { return isAnimate; }
        }

        /// <summary>
        /// Chooses DOTween moves over the named Animation clips for both showing and hiding.
        /// </summary>
        public bool useTweens;
        public float timeShow = 1f;
        public float timeHide = 1f;
        public float posYShow;
        public float posYHide;


        public void Show(AchievementType type)
        {
            wqGlobalSingletonBehaviour<AudioManager>.I.PlaySound(AudioClipId.sound_achievement_earn, 0f);
            trophieIcon.Init(type);
            StartCoroutine(IE_Showing());
        }

        IEnumerator IE_Showing()
        {
            isAnimate = true;

            if (useTweens)
            {
                // Polls the tween each frame until it stops playing, so the hold timer starts only
                // after the notice has arrived.
                Tween tween = anim.transform.DOLocalMoveY(posYShow, timeShow);
                while (tween.IsPlaying())
                {
                    yield return null;
                }
            }
            else
            {
                anim.Play("game_achievement_show");
                while (anim.isPlaying)
                {
                    yield return null;
                }
            }

            yield return new WaitForSeconds(2f);

            // Keeps the notice up for as long as the description panel stays open.
            while (wqLocalSingletonBehaviour<AchievementDescription>.I.panel.activeSelf)
            {
                yield return null;
            }

            if (useTweens)
            {
                Tween tween = anim.transform.DOLocalMoveY(posYHide, timeHide);
                while (tween.IsPlaying())
                {
                    yield return null;
                }
            }
            else
            {
                anim.Play("game_achievement_hide");
                while (anim.isPlaying)
                {
                    yield return null;
                }
            }

            

            yield return new WaitForSeconds(0.5f);
            
            isAnimate = false;
        }
    }
}
