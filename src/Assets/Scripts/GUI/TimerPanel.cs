/*
 * Counts level time on the harder difficulty and takes away one star as time passes each of three
 * TaskManager thresholds: endCodtitionAmount03, then 02, then 01. IE_UpdateTimer ticks every 0.2
 * s. On each tick it adds time unless a freeze boost or PauseTimer stops it, plays each star's
 * warning animation 5 s before its threshold, sounds an alarm 10 s before it, and, once the
 * threshold is reached, lowers currStarsAmount and starts IE_HideStar. The progress fill falls in
 * three linear stretches, 1 to 0.5, 0.5 to 0.2 and 0.2 to 0, one per threshold, and the loop stops
 * after the third star is gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace TimeManagerEngine
{
    /// <summary>
    /// Панель отображения информации о времени
    /// </summary>
    public class TimerPanel : wqLocalSingletonBehaviour<TimerPanel>
    {
        /// <summary>
        /// Текст с количеством оставшихся нереализованных заданий
        /// </summary>
        public tk2dTextMesh levelNumber;
        /// <summary>
        /// Мешеш с уровнем текущим
        /// </summary>
        public tk2dTextMesh level;

        public Text levelNumberText;

        /// <summary>
        /// Спрайт прогресса оставшегося времени
        /// </summary>
        public tk2dFilledSprite TimeProgresFill;
        public GameObject timeProgressFiller;

        /// <summary>
        /// Изображение убывания прогресса времени
        /// </summary>
        public ParticleSystem hideEffect;

        public GameObject[] stars;
        public Animation[] starsAnims;

        /// <summary>
        /// Fill values reached at the first, second and third threshold.
        /// </summary>
        private float[] progressValue = new float[] { 0.5f, 0.2f, 0 };
        /// <summary>
        /// Время на уровне
        /// </summary>
        private float levelTime;
        /// <summary>
        /// Per-star flags that make each hide, animation and alarm happen once; index 0 is the star
        /// tied to endCodtitionAmount03.
        /// </summary>
        private bool[] isNeedHidding = new bool[] { true, true, true };
        private bool[] isNeedAnimating = new bool[] { true, true, true };
        private bool[] isNeedAlert = new bool[] { true, true, true };
        private Vector3 hideEffectPos = Vector3.zero;
        /// <summary>
        /// Number of stars lost so far, from 0 to 3. It selects the fill stretch and ends the loop
        /// when it reaches 3.
        /// </summary>
        private int currIndex = 0;
        private float offLevelTimeToAnim = 5.0f;
        private float alertDelaySeconds = 10.0f;
        public bool PauseTimer;
        /// <summary>
        /// Обработки события начала уровня
        /// </summary>

        private void Start()
        {
            // The level starts at full stars, and the timer lowers the count as thresholds pass.
            Player.Instance.currStarsAmount = Player.MAX_STARS;
            levelNumber.text = Player.Instance.CurrentLevel.ToString();
            levelNumber.Commit();
            if (Player.I.HigthComplexity)
            {
                StartCoroutine(IE_UpdateTimer());
            }
            else
            {
                // On normal difficulty the panel is switched off and no time is counted.
                this.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Обновления состояния панельки таймера
        /// </summary>
        private IEnumerator IE_UpdateTimer()
        {
            while (currIndex < 3)
            {
                yield return new WaitForSeconds(0.2f);
                    // Each tick adds 0.2 s scaled by the game time scale, so at a scale of 2 the
                    // level time runs twice as fast.
                    float addTime=0.2f * AppTimer.Instance.gameTimeScale;
                    if (BoostsManager.I.boosts[BoostsManager.BoostType.FreezeTime].isWorking||BoostsManager.I.boosts[BoostsManager.BoostType.FreezeTimeBonused].isWorking)
                    {
                        addTime = 0;
                    }

                    if (PauseTimer) addTime = 0;
                    levelTime += addTime;
                /* обработка звёздочек схлопывания - проигрывание анимации раньше
                 * */
                if (isNeedAnimating[0] && offLevelTimeToAnim>TaskManager.Instance.endCodtitionAmount03-levelTime)
                {
                    starsAnims[0].Play();
                    isNeedAnimating[0] = false;
                }
                else
                if (isNeedAnimating[1] && offLevelTimeToAnim > TaskManager.Instance.endCodtitionAmount02 - levelTime)
                {
                    starsAnims[1].Play();
                    isNeedAnimating[1] = false;
                }
                else
                if (isNeedAnimating[2] && offLevelTimeToAnim > TaskManager.Instance.endCodtitionAmount01 - levelTime)
                {
                    starsAnims[2].Play();
                    isNeedAnimating[2] = false;
                }

                /*
                 * обработка времени до схлопываний - сигнал тревоги
                 * */

                if (isNeedAlert[0] && levelTime+alertDelaySeconds >= TaskManager.I.endCodtitionAmount03)
                {
                    isNeedAlert[0] = false;
                    AudioManager.I.PlaySound(AudioClipId.sound_clocking);
                }
                if (isNeedAlert[1] && levelTime + alertDelaySeconds >= TaskManager.I.endCodtitionAmount02)
                {
                    isNeedAlert[1] = false;
                    AudioManager.I.PlaySound(AudioClipId.sound_clocking);
                }
                if (isNeedAlert[2] && levelTime + alertDelaySeconds >= TaskManager.I.endCodtitionAmount01)
                {
                    isNeedAlert[2] = false;
                    AudioManager.I.PlaySound(AudioClipId.sound_clocking);
                }
                /* обработка звёздочек схлопывания - скрытие
                 * */


                    if (isNeedHidding[0] && levelTime >= TaskManager.Instance.endCodtitionAmount03)
                    {
                        Player.Instance.currStarsAmount=2;
                        isNeedHidding[0] = false;
                        StartCoroutine(IE_HideStar(0));
                        currIndex = 1;
                    }
                    else
                    if (isNeedHidding[1] && levelTime >= TaskManager.Instance.endCodtitionAmount02)
                    {
                    Player.Instance.currStarsAmount = 1;
                    isNeedHidding[1] = false;
                    StartCoroutine(IE_HideStar(1));
                    currIndex = 2;
                    }
                    else
                    if (isNeedHidding[2] && levelTime >= TaskManager.Instance.endCodtitionAmount01)
                    {
                    Player.Instance.currStarsAmount = 0;
                    isNeedHidding[2] = false;
                    StartCoroutine(IE_HideStar(2));
                    currIndex = 3;

                }

                /*
                 * визульное оформление
                 * */
                if (currIndex == 0)
                {
                    // For example, with threshold 03 at 60 s and a levelTime of 30, the fill is 1
                    // - 0.5 × 0.5 = 0.75.
                    TimeProgresFill.fillValue = 1.0f - (1.0f - progressValue[0]) * (levelTime / TaskManager.Instance.endCodtitionAmount03);
                    TimeProgresFill.Build();
                }
                else
                    if (currIndex == 1)
                {
                    // Maps the time between thresholds 03 and 02 onto fill values from 0.5 down to
                    // 0.2, so halfway between them gives 0.35.
                    TimeProgresFill.fillValue = progressValue[0] - (progressValue[0] - progressValue[1]) * (levelTime - TaskManager.Instance.endCodtitionAmount03) / (TaskManager.Instance.endCodtitionAmount02 - TaskManager.Instance.endCodtitionAmount03);
                    TimeProgresFill.Build();
                }
                else
                    if (currIndex == 2)
                {
                    TimeProgresFill.fillValue = progressValue[1] - (progressValue[1] - progressValue[2]) * (levelTime - TaskManager.Instance.endCodtitionAmount02) / (TaskManager.Instance.endCodtitionAmount01 - TaskManager.Instance.endCodtitionAmount02);
                    TimeProgresFill.Build();
                }
                else
                    if (currIndex == 3)
                {
                    TimeProgresFill.fillValue = 0;
                    TimeProgresFill.Build();
                }
            }
        }
        /// <summary>
        /// Hides the star, moves the single shared hide effect to the star's place while keeping
        /// the effect's own depth, and plays it. For the last star it also hides the progress
        /// filler at once, and the fill sprite once the effect is done.
        /// </summary>
        private IEnumerator IE_HideStar(int index)
        {

            stars[index].SetActive(false);

            hideEffectPos = stars[index].transform.localPosition;
            hideEffectPos.z = hideEffect.transform.localPosition.z;
            hideEffect.transform.localPosition = hideEffectPos;

            hideEffect.gameObject.SetActive(true);
            hideEffect.Play();
            if (index == 2)
            {
                timeProgressFiller.SetActive(false);
            }
            while (hideEffect.isPlaying)
            {
                yield return 0;
            }
            // A short pause after the particles stop, before the effect object is turned off.
            yield return new WaitForSeconds(0.2f);
            hideEffect.gameObject.SetActive(false);
            if(index==2)
            {
                TimeProgresFill.gameObject.SetActive(false);
            }
        }

    }
}
