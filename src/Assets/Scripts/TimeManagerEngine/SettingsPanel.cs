/*
 * Settings window that writes changes into Player immediately and snapshots the values on opening
 * so Decline can restore them. Slider positions from 0 to 1 map to integer volumes from 0 to 100.
 * The fullscreen toggle applies at once in menu and map scenes, but in Game_temp it goes through
 * ConfirmPanel, using callbacks passed via GUIPanelsParams. OK saves the settings, Decline
 * restores the snapshot and saves. Both close the window in menu scenes and switch to PausePanel
 * elsewhere.
 */
namespace TimeManagerEngine
{
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.SceneManagement;

    public class SettingsPanel : wqWindowCustomClip
    {
        /// <summary>
        /// Activated whenever a fullscreen change is applied.
        /// </summary>
        public Animation hideElement;

        public wqWindowManager windowManager;
        public tk2dSpriteButton soundButton;
        public tk2dSpriteButton musicButton;

        public tk2dUIScrollbar soundSlider;
        public tk2dUIScrollbar musicSlider;

        public tk2dUIToggleButton fullScreenToggle;
        public tk2dUIToggleButton systemCursorToggle;
        public tk2dUIToggleButton higthComplexityToggle;

        public tk2dFilledSprite SoundFill;
        public tk2dFilledSprite MusicFill;
        /// <summary>
        /// Raised by the credits button. Its listeners are assigned outside this script.
        /// </summary>
        public UnityEvent m_ShowCreditsEvent;

        /// <summary>
        /// Snapshot taken in OnStartShow and written back by OnButtonDecline_Clicked.
        /// </summary>
        private int soundVolumeCachedValue;
        private int musicVolumeCachedValue;
        private bool fullscreenCachedValue;
        private bool systemCursorCachedValue;
        private bool higthComplexityCachedValue;

        protected override void OnStartShow()
        {
            print("OnStartShow");
            base.OnStartShow();

            // On Android and iOS the fullscreen and cursor toggles are hidden and their cached
            // values are not refreshed, so they keep whatever they held before.
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer)
            {
                fullScreenToggle.gameObject.SetActive(false);
                systemCursorToggle.gameObject.SetActive(false);
            }
            else
            {
                fullscreenCachedValue = Player.Instance.Fullscreen;
                fullScreenToggle.IsOn = fullscreenCachedValue;

                systemCursorCachedValue = Player.Instance.SystemCursor;
                systemCursorToggle.IsOn = systemCursorCachedValue;
            }

            higthComplexityCachedValue = Player.Instance.HigthComplexity;
            higthComplexityToggle.IsOn = higthComplexityCachedValue;
            soundVolumeCachedValue = Player.Instance.SoundVolume;
            musicVolumeCachedValue = Player.Instance.MusicVolume;

            // Icons and scrollbars are rebuilt from Player, so the window opens showing the stored
            // settings.
            UpdateIcons();
            UpdateScrollbars();
        }


        public void OnSliderSound_ValueChanged(tk2dUIScrollbar soundScrollbar)
        {
            // Converts the slider position to a percentage, for example 0.456 becomes 46. The fill
            // sprite mirrors the raw value, and ForceBuild rebuilds it at once.
            Player.Instance.SoundVolume = (int) Mathf.Round(soundScrollbar.Value*100);
            SoundFill.fillValue = soundScrollbar.Value;
            SoundFill.ForceBuild();
            UpdateIcons();
        }

        public void OnSliderMusic_ValueChanged(tk2dUIScrollbar musicScrollbar)
        {
            Player.Instance.MusicVolume = (int) Mathf.Round(musicScrollbar.Value*100);
            MusicFill.fillValue = musicScrollbar.Value;
            MusicFill.ForceBuild();
            UpdateIcons();
        }

        public void OnToggleFullscreen_Toggle(tk2dUIToggleButton fullscreenToggleButton)
        {
            // In menu and map scenes the toggle's new state is stored directly. A scene that is
            // neither these nor Game_temp leaves Player.Fullscreen unchanged.
            if (SceneManager.GetActiveScene().name == "MetaMap" ||
                SceneManager.GetActiveScene().name == "SecondaryMetaMap" ||
                SceneManager.GetActiveScene().name == "MainMenu")
            {
                hideElement.gameObject.SetActive(true);
                Player.Instance.Fullscreen = fullscreenToggleButton.IsOn;
            }

            // In the game scene the change waits for confirmation. The dialog texts and both
            // callbacks are placed in GUIPanelsParams before the settings window is swapped for
            // ConfirmPanel.
            if (SceneManager.GetActiveScene().name == "Game_temp")
            {
                GUIPanelsParams.confirmTitle = LocalizationManager.GetLocalizedString("title_dlg_fullscreen_header");
                GUIPanelsParams.confirmBody = LocalizationManager.GetLocalizedString("title_txt_fullscreen_confirm");
                GUIPanelsParams.OnConfirmYes = OnFullscreenYes_Clicked;
                GUIPanelsParams.OnConfirmNo = OnFullscreenNo_Clicked;
                windowManager.ChangeWndTo("ConfirmPanel");
            }
        }

        /// <summary>
        /// Applies the toggle's state, which already holds the clicked value, then returns to the
        /// settings window.
        /// </summary>
        private void OnFullscreenYes_Clicked()
        {
            hideElement.gameObject.SetActive(true);
            Player.Instance.Fullscreen = fullScreenToggle.IsOn;
            windowManager.ChangeWndTo("SettingsPanel");
        }

        /// <summary>
        /// Flips the toggle back to undo the click and saves. Player.Fullscreen itself is left as
        /// it was.
        /// </summary>
        private void OnFullscreenNo_Clicked()
        {
            windowManager.ChangeWndTo("SettingsPanel");
            fullScreenToggle.IsOn = !fullScreenToggle.IsOn;
            Player.Instance.Save();
        }

        public void OnToggleHigthComplexity_Toggle(tk2dUIToggleButton higthComplexityToggleButton)
        {
            Player.Instance.HigthComplexity = higthComplexityToggleButton.IsOn;
        }

        public void OnToggleSystemCursor_Changed(tk2dUIToggleButton systemCursorToggleButton)
        {
            Player.Instance.SystemCursor = systemCursorToggleButton.IsOn;

            // A null texture restores the system cursor. Otherwise the project's cursor texture is
            // used with its hotspot at the top-left corner.
            if (Player.Instance.SystemCursor)
            {
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            }
            else
            {
                Cursor.SetCursor(wqGlobalSingletonBehaviour<ProjectSettings>.I.cursorTexture, Vector2.zero, CursorMode.Auto);
            }
        }

        public void OnButtonSound_Clicked()
        {
            // Mute is a separate flag from the volume value. Icons and scrollbars are both redrawn
            // from Player afterwards.
            Player.Instance.IsMuteSound = !Player.Instance.IsMuteSound;
            UpdateIcons();
            UpdateScrollbars();
            
        }

        public void OnButtonMusic_Clicked()
        {
            Player.Instance.IsMuteMusic = !Player.Instance.IsMuteMusic;
            UpdateIcons();
            UpdateScrollbars();
        }

        /// <summary>
        /// Writes back every cached value. The system cursor goes through the toggle and its
        /// handler so the visible cursor changes too. Everything is saved before the window closes.
        /// </summary>
        public void OnButtonDecline_Clicked()
        {
            Player.Instance.SoundVolume = soundVolumeCachedValue;
            Player.Instance.MusicVolume = musicVolumeCachedValue;
            Player.Instance.Fullscreen = fullscreenCachedValue;
            Player.Instance.HigthComplexity = higthComplexityCachedValue;
            systemCursorToggle.IsOn = systemCursorCachedValue;
            OnToggleSystemCursor_Changed(systemCursorToggle);
            Player.Instance.Save();

            if (Application.loadedLevelName.Equals("MainMenu") ||
                Application.loadedLevelName.Equals("SecondaryMetaMap") ||
                Application.loadedLevelName.Equals("MetaMap"))
            {
                wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.HideWnd(this, true);
            }
            else
            {
                wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo("PausePanel");
            }
        }

        public void OnButtonOk_Clicked()
        {
            // Changes are already in Player, so OK only persists them before closing.
            Player.Instance.Save();

            if (Application.loadedLevelName.Equals("MetaMap") ||
                Application.loadedLevelName.Equals("SecondaryMetaMap") ||
                Application.loadedLevelName.Equals("MainMenu"))
            {
                wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.HideWnd(this, true);
            }
            else
            {
                wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo("PausePanel");
            }
        }

        public void OnButtonCredits_Clicked()
        {
            m_ShowCreditsEvent.Invoke();
        }

        private void UpdateScrollbars()
        {
            print("Update Scrollbars");

            // Converts stored percentages back to slider positions, for example 46 becomes 0.46,
            // and redraws both fill sprites to match.
            soundSlider.Value = Player.Instance.SoundVolume / 100f;
            musicSlider.Value = Player.Instance.MusicVolume / 100f;

            SoundFill.fillValue = soundSlider.Value;
            SoundFill.ForceBuild();
            MusicFill.fillValue = musicSlider.Value;
            MusicFill.ForceBuild();
        }

        private void UpdateIcons()
        {
            print("Update Icons");

            // A muted channel shows its button in the disabled state. Either button may be
            // unassigned.
            if (soundButton)
            {
                soundButton.ButtonState = Player.Instance.IsMuteSound
                    ? tk2dSpriteButton.eButtonState.disabled
                    : tk2dSpriteButton.eButtonState.normal;
            }

            if (musicButton)
            {
                musicButton.ButtonState = Player.Instance.IsMuteMusic
                    ? tk2dSpriteButton.eButtonState.disabled
                    : tk2dSpriteButton.eButtonState.normal;
            }
        }

        public void OnButtonMode_Clicked()
        {
            
            wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo("ModePanel");
            
        }
        public void OnMetaBuildings_Clicked()
        {
            wqLocalSingletonBehaviour<wqSingleWindowManager>.Instance.wndManager.ChangeWndTo("MetaBuildings");
        }
    }
}
