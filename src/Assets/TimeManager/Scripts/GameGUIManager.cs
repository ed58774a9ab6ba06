/*
 * Drives the in-level HUD and the moves into and out of a level. On start it fades the scene in
 * from black, hooks level completion, and keeps the tutorial toggle button in step with the
 * player's setting. When all tasks complete, FinishLevel awards meta coins for any stars above the
 * best earlier result, saves progress and freezes game time. It then waits for effects and the
 * finish firework before opening the finish window. Leaving the level always goes through
 * IE_FadeOut, which hides the HUD panels, fades to black, then reloads the level or loads the
 * Loader scene after storing the next scene name on the player. Panels move either by DOTween
 * tweens or by named Animation clips, chosen by useTweens.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TimeManagerEngine
{
    public class GameGUIManager : wqLocalSingletonBehaviour<GameGUIManager>
    {
        // Exposed in editor data
        public wqWindowManager windowManager;

        [SerializeField]
        private Animation bottomPanelAnim;
        [SerializeField]
        private Animation resourcesPanelAnim;
        [SerializeField]
        private Animation leftButtonsPanelAnim;
        [SerializeField]
        private Animation levelPanelAnim;
        [SerializeField]
        private Animation timerPanelAnim;
        [SerializeField]
        private Animation boostsPanelAnim;

        [SerializeField]
        private tk2dSprite shadowScene;

        [SerializeField]
        private GameObject uiBlocker;
        [SerializeField]
        private GameObject changeTutorialEnabledButton;
        [SerializeField]
        private tk2dTextMesh changeTutorialEnabledLabel;
        [SerializeField]
        private Text changeTutorialEnabledLabelText;
        public GraphicRaycaster graphicRaycaster;
        public GameObject MetaBuildingsPanelRef;

        /// <summary>
        /// When true, Show and Hide slide panels with DOTween to the Y positions below; when false
        /// they play named Animation clips instead.
        /// </summary>
        public bool useTweens;

        /// <summary>
        /// Durations in seconds for the show and hide tweens; used only when useTweens is set.
        /// </summary>
        public float timeShow = 1f;
        public float timeHide = 1f;
        /// <summary>
        /// Target local Y positions: the top panels (left buttons, resources, timer) move to the
        /// top values and the bottom bar and boosts move to the bottom values, _show on Show and
        /// _hide on Hide.
        /// </summary>
        public float topPanels_show;
        public float topPanels_hide;

        public float bottomPanels_show;
        public float bottomPanels_hide;

        public Ease tweenType;

        // NOTE: Start is called in every level.
        void Start()
        {
            // FinishLevel unsubscribes itself, so this handler fires at most once per level load.
            TaskManager.Instance.event_tasksCompleted += FinishLevel;

            // Cleared at level start; FinishLevel sets it to the coins earned in this run.
            MetaBuildingPanel.NewCoins = 0;
            StartCoroutine(IE_FadeIn());
        }

        void OnEnable()
        {
            // The label reads player settings, so it is refreshed here only once a profile exists;
            // later changes arrive through the event below, which OnDisable removes again.
            if (Player.I.HaveProfiles())
                UpdateChangeTutorialButton();
            Player.I.event_tutorial_enabled_changed += UpdateChangeTutorialButton;
        }

        void OnDisable()
        {
            Player.I.event_tutorial_enabled_changed -= UpdateChangeTutorialButton;
        }

        void UpdateChangeTutorialButton()
        {
            changeTutorialEnabledLabel.text = 
                Player.I.TutorialEnabled ? LocalizationManager.GetLocalizedString("game_btn_disable_tutorial")
                                                : LocalizationManager.GetLocalizedString("game_btn_enable_tutorial");
            // The toggle is visible only when the tutorial system has content for the current
            // level.
            changeTutorialEnabledButton.SetActive(TutorialsManager.I.HasImplementationForLevel(Player.I.CurrentLevel));
        }

        public void OpenPausePanel()
        {
            windowManager.ShowWnd("PausePanel", true);
            // Stops game time while the pause window is open.
            AppTimer.Instance.gameTimeScale = 0f;
        }

        public void OpenFinishPanel()
        {
            windowManager.HideAll();
            // FinishLevel turns the raycaster off to block HUD clicks during the celebration; it
            // is turned back on here so the finish window can receive input.
            graphicRaycaster.enabled = true;
            windowManager.ShowWnd("FinishPanel", true);
            AppTimer.Instance.gameTimeScale = 0f;
        }

        public void MoveToGame(bool isRestart = true)
        {
            windowManager.HideAll();
            // Mode 0 restarts the level or, when isRestart is false, goes back to the map; see
            // IE_FadeOut.
            StartCoroutine(IE_FadeOut(0, isRestart));
        }

        public void MoveToMetaMap()
        {
            windowManager.HideAll();
            // Mode 1 returns to the meta map that matches the current level's world.
            StartCoroutine(IE_FadeOut(1));
        }

        public void MoveToMainMenu()
        {
            windowManager.HideAll();
            // Mode 2 goes to the main menu.
            StartCoroutine(IE_FadeOut(2));
        }

        public void ShowGamePanel()
        {
            StartCoroutine(IE_ShowingGamePanels());
        }


        public void FinishLevel()
        {
            print("Curr stars - " + Player.Instance.currStarsAmount + "  |  Level stars - " + Player.Instance.levelStars[Player.Instance.CurrentLevel - 1]);
            // Coins come from a table indexed by star count; a negative stored star count is
            // treated as no earlier result, so the full amount for the stars earned now is given.
            if (Player.Instance.levelStars[Player.Instance.CurrentLevel - 1] < 0)
            {
                MetaBuildingPanel.NewCoins = Player.I.MetaBuildingsData.CoinsFromLevel[Player.Instance.currStarsAmount];
            }
            else
            {
                // Otherwise only the difference is paid: with CoinsFromLevel[1]=10 and [3]=30,
                // replaying a 1-star level for 3 stars gives 20, and a worse result is clamped to
                // 0.
                MetaBuildingPanel.NewCoins = Mathf.Max(0, Player.I.MetaBuildingsData.CoinsFromLevel[Player.Instance.currStarsAmount] - Player.I.MetaBuildingsData.CoinsFromLevel[Player.Instance.levelStars[Player.Instance.CurrentLevel - 1]]);
            }
            Player.I.CurrentMetaCoins += MetaBuildingPanel.NewCoins;
            // Keeps the best star count ever reached for this level.
            Player.Instance.levelStars[Player.Instance.CurrentLevel - 1] =
                Mathf.Max(Player.Instance.levelStars[Player.Instance.CurrentLevel - 1], Player.Instance.currStarsAmount);

            AudioManager.I.PlaySound(AudioClipId.sound_mission_completed, 3f);
            AppTimer.Instance.gameTimeScale = 0f;
            // Blocker on, raycaster and tutorial toggle off, so no HUD input reaches the game
            // while the finish sequence plays.
            UIBlockerSetActive(true);
            graphicRaycaster.enabled = false;
            changeTutorialEnabledButton.SetActive(false);
            TaskManager.Instance.event_tasksCompleted -= FinishLevel;

            // Unlocks the next level before saving.
            Player.Instance.MaxAvailableLevel = Player.Instance.CurrentLevel + 1;
            Player.Instance.Save();

            // The finish window opens from the coroutine only after the effect manager allows it.
            StartCoroutine(IE_FinishLevel());
        }

        public void Show(bool boosters = true)
        {
            if (useTweens)
            {
                // The four tweens start at once and run in parallel; top panels share
                // topPanels_show and the bottom bar uses bottomPanels_show.
                leftButtonsPanelAnim.transform.DOLocalMoveY(topPanels_show, timeShow).SetEase(tweenType);
                resourcesPanelAnim.transform.DOLocalMoveY(topPanels_show, timeShow).SetEase(tweenType);
                timerPanelAnim.transform.DOLocalMoveY(topPanels_show, timeShow).SetEase(tweenType);
                bottomPanelAnim.transform.DOLocalMoveY(bottomPanels_show, timeShow).SetEase(tweenType);
                if (boosters)
                {
                    // The boosts panel is activated before it moves, since the clip path of Hide
                    // deactivates it.
                    boostsPanelAnim.gameObject.SetActive(true);
                    boostsPanelAnim.transform.DOLocalMoveY(bottomPanels_show, timeShow).SetEase(tweenType);
                }
                
            }
            else
            {
                bottomPanelAnim.Play("bottom_panel_show");
                resourcesPanelAnim.Play("resource_panel_show");
                timerPanelAnim.Play("timer_panel_show");

                if (boosters)
                {
                    boostsPanelAnim.gameObject.SetActive(true);
                    boostsPanelAnim.Play("boosts_show");
                }
               
            }
            // The level panel plays this clip in both the tween and clip paths.
            levelPanelAnim.Play("resource_panel_show");
        }

        IEnumerator IE_ShowingGamePanels()
        {
            Show(true);

            // Yields one frame after starting the show animations.
            yield return null;
        }

        public void UIBlockerSetActive(bool val)
        {
            uiBlocker.gameObject.SetActive(val);
        }

        IEnumerator IE_FinishLevel()
        {
            // Polls ten times a second until the effect manager reports the level may finish.
            while (!EffectManager.I.CanFinishLevel())
            {
                yield return new WaitForSeconds(0.1f);
            }

            var eff = EffectManager.I.CreateEffect(EffectType.kEffect_LevelFinish, true);
            AudioManager.I.PlaySound(AudioClipId.sound_firework);
            // Waits frame by frame until the finish effect stops playing.
            while (eff.IsPlaying)
            {
                yield return 0;
            }

            OpenFinishPanel();
        }

        IEnumerator IE_FadeIn()
        {
            // Starts fully black; alpha falls by 1.5 per second, so the fade lasts about 0.67 s
            // whatever the frame rate.
            Color col = new Color(0, 0, 0, 1);
            shadowScene.color = col;

            shadowScene.gameObject.SetActive(true);
            while (col.a > 0)
            {
                shadowScene.color = col;
                col.a = Mathf.Max(0f, col.a - 1.5f * Time.deltaTime);
                yield return 0;
            }
            shadowScene.gameObject.SetActive(false);
            // The UI blocker turns on and dialogs initialise only once the fade has finished.
            UIBlockerSetActive(true);
            DialogManager.Instance.Init();
        }

        public void Hide(bool boosters = true)
        {
            if (useTweens)
            {
                leftButtonsPanelAnim.transform.DOLocalMoveY(topPanels_hide, timeHide).SetEase(tweenType);
                resourcesPanelAnim.transform.DOLocalMoveY(topPanels_hide, timeHide).SetEase(tweenType);
                timerPanelAnim.transform.DOLocalMoveY(topPanels_hide, timeHide).SetEase(tweenType);
                bottomPanelAnim.transform.DOLocalMoveY(bottomPanels_hide, timeHide).SetEase(tweenType);
                if (boosters)
                {
                    boostsPanelAnim.transform.DOLocalMoveY(bottomPanels_hide, timeHide).SetEase(tweenType);
                }
            }
            else
            {
                bottomPanelAnim.Play("bottom_panel_hide");
                resourcesPanelAnim.Play("resource_panel_hide");
                // In the clip path the timer panel hides only when HigthComplexity is set, and the
                // boosts panel is switched off instead of animated.
                if (Player.I.HigthComplexity)
                {
                    timerPanelAnim.Play("timer_panel_hide");
                }
                if (boosters)
                {
                    boostsPanelAnim.gameObject.SetActive(false);
                }
            }
        }

        IEnumerator IE_FadeOut(int mode, bool isRestart = true)
        {
            // The level is captured before the fade, so the map choice below uses the level that
            // was being played.
            int currLevel = Player.I.CurrentLevel;
            // Alpha rises by 2 per second from transparent and reaches black after about 0.5 s;
            // scene loading waits until then.
            Color col = new Color(0, 0, 0, 0);
            shadowScene.gameObject.SetActive(true);
            Hide();
            
            while (col.a < 1f)
            {
                shadowScene.color = col;
                col.a = Mathf.Min(1f, col.a + 2f * Time.deltaTime);
                yield return 0;
            }
            if (mode == 0) //restart - true, next - false
            {
                // A restart reloads the current scene only if this level's unlock entry is nonzero
                // or the game is bought; otherwise it goes to the map like a "next" choice.
                if (isRestart == true && (Player.I.levelUnlock[Player.I.CurrentLevel - 1] != 0 || Player.I.isGameBought))
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    // Levels beyond level_world4 return to the secondary map and the rest to the
                    // main meta map; the choice is stored in NextScene and saved before the Loader
                    // scene is loaded.
                    if (currLevel > Player.level_world4) {
						Player.I.NextScene = "SecondaryMetaMap";
					} else {
						Player.I.NextScene = "MetaMap";
					}
                    Player.I.Save();
                    Application.LoadLevel("Loader");
                }
            }
            else if (mode == 1)
            {
                if (currLevel > Player.level_world4) {
					Player.I.NextScene = "SecondaryMetaMap";
				} else {
					Player.I.NextScene = "MetaMap";
				}
				Application.LoadLevel("Loader");
            }
            else
            {
                // Any mode other than 0 or 1 ends here, at the main menu.
                Player.I.NextScene = "MainMenu";
                Application.LoadLevel("Loader");
            }
        }

        void OnChangeTutorialEnabledButton_clicked()
        {
            // The confirm window gets its callbacks and texts through static fields on
            // GUIPanelsParams, so they are all set before ChangeWndTo shows it.
            GUIPanelsParams.OnConfirmYes = () =>
            {
                Player.I.TutorialEnabled = !Player.I.TutorialEnabled;
                windowManager.HideWnd("ConfirmPanel");
            };

            GUIPanelsParams.OnConfirmNo = () =>
            {
                windowManager.HideWnd("ConfirmPanel");
            };

            // The texts describe the opposite of the current state, matching the toggle done on
            // Yes.
            if (Player.I.TutorialEnabled)
            {
                GUIPanelsParams.confirmTitle = LocalizationManager.GetLocalizedString("tutorial_txt_disable_tutorial");
                GUIPanelsParams.confirmBody = LocalizationManager.GetLocalizedString("tutorial_dlg_disable_tutorial");
            }
            else
            {
                GUIPanelsParams.confirmTitle = LocalizationManager.GetLocalizedString("tutorial_txt_enable_tutorial");
                GUIPanelsParams.confirmBody = LocalizationManager.GetLocalizedString("tutorial_dlg_enable_tutorial");
            }
            windowManager.ChangeWndTo("ConfirmPanel", true, true);
        }

        public void OpenMetaBuildingsPanel()
        {
            // Each call flips the panel between shown and hidden.
            MetaBuildingsPanelRef.SetActive(!MetaBuildingsPanelRef.activeSelf);
        }
    }
}
