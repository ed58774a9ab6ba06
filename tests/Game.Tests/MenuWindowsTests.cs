/*
 * Checks the main menu's settings, achievements, credits, art, music and guide windows through
 * host commands. "set" moves a slider to a fraction between 0 and 1 or turns a toggle on or off.
 * The results are read back from the Player singleton, the AudioManager's sources and the widgets.
 * Tests that reboot pass the same save folder back so that saved settings can be checked.
 */
using Host;
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuWindowsTests
    {
        const string Windows = "MainMenu/Windows/";
        /// <summary>
        /// Prefix for controls inside the main menu's settings window.
        /// </summary>
        const string Settings = Windows + "SettingsPanel/";

        [Fact]
        public void SettingsSetVolumesMuteAndTogglesAndAreShownAfterARestart()
        {
            string save = Play.NewPlayer("Ann");
            // Slider fractions are stored as whole percents, so 0.3 and 0.55 become SoundVolume 30
            // and MusicVolume 55.
            Play.Do("click MainMenu/BottomPanel/SettingsButton", "set " + Settings + "SoundSlider 0.3", "set " + Settings + "MusicSlider 0.55");
            Assert.Equal(30, Player.I.SoundVolume);
            Assert.Equal(55, Player.I.MusicVolume);
            Assert.Equal(0.55f, Play.Find<tk2dFilledSprite>(Settings + "MusicSlider/Fill").fillValue);
            // The music source's volume follows the slider, compared to 3 decimal places.
            Assert.Equal(0.55f, AudioManager.I.musicSource.volume, 3);

            // Muting zeroes the sound slider and the sound source, and shows the button as
            // disabled.
            Play.Do("click " + Settings + "SoundButton");
            Assert.True(Player.I.IsMuteSound);
            Assert.Equal(0f, Play.Find<tk2dUIScrollbar>(Settings + "SoundSlider").Value);
            Assert.Equal(tk2dSpriteButton.eButtonState.disabled, Play.Find<tk2dSpriteButton>(Settings + "SoundButton").ButtonState);
            Assert.Equal(0f, AudioManager.I.soundSource.volume);
            // Unmuting sets the sound volume to 100, not back to the 30 it had before the mute.
            Play.Do("click " + Settings + "SoundButton");
            Assert.Equal(100, Player.I.SoundVolume);
            Assert.Equal(tk2dSpriteButton.eButtonState.normal, Play.Find<tk2dSpriteButton>(Settings + "SoundButton").ButtonState);

            // Fullscreen, SystemCursor and HardMode are set here and committed by OK. HardMode
            // shows up as Player.I.HigthComplexity.
            Play.Do("set " + Settings + "Fullscreen off", "set " + Settings + "SystemCursor on", "set " + Settings + "HardMode on", "click " + Settings + "OK");
            Assert.False(Player.I.Fullscreen);
            Assert.True(Player.I.SystemCursor);
            Assert.True(Player.I.HigthComplexity);
            Assert.False(Play.Shown(Windows + "SettingsPanel"));

            // After the reboot, the widgets show the saved values: music at 0.55 and a full sound
            // fill, because the unmute left 100.
            Play.Boot(save);
            Play.Do("click MainMenu/BottomPanel/SettingsButton");
            Assert.Equal(0.55f, Play.Find<tk2dUIScrollbar>(Settings + "MusicSlider").Value);
            Assert.Equal(1f, Play.Find<tk2dFilledSprite>(Settings + "SoundSlider/Fill").fillValue);
            Assert.False(Play.Find<tk2dUIToggleButton>(Settings + "Fullscreen").IsOn);
            Assert.True(Play.Find<tk2dUIToggleButton>(Settings + "SystemCursor").IsOn);
            Assert.True(Play.Find<tk2dUIToggleButton>(Settings + "HardMode").IsOn);
        }

        [Fact]
        public void DeclinePutsBackTheVolumesAndFullscreenOfTheOpeningAndSaves()
        {
            string save = Play.NewPlayer("Ann");
            // The first session saves sound at 30 with OK. The second session changes sound, music
            // mute, fullscreen and hard mode, and then declines.
            Play.Do("click MainMenu/BottomPanel/SettingsButton", "set " + Settings + "SoundSlider 0.3", "click " + Settings + "OK",
                "click MainMenu/BottomPanel/SettingsButton", "set " + Settings + "SoundSlider 0.9", "click " + Settings + "MusicButton",
                "set " + Settings + "Fullscreen off", "set " + Settings + "HardMode on", "click " + Settings + "Decline");
            Assert.False(Play.Shown(Windows + "SettingsPanel"));
            Assert.Equal(30, Player.I.SoundVolume);
            // The music volume of 50 is the value the window opened with. It is restored even
            // though the music button changed it.
            Assert.Equal(50, Player.I.MusicVolume);
            Assert.True(Player.I.Fullscreen);
            Assert.False(Player.I.HigthComplexity);

            // The reboot shows that the restored values were also saved: sound stays 30 and
            // fullscreen stays on.
            Play.Boot(save);
            Assert.Equal(30, Player.I.SoundVolume);
            Assert.True(Player.I.Fullscreen);
        }

        [Fact]
        public void AchievementsShowEarnedTrophiesAndTheirDescriptionWhilePressed()
        {
            Play.NewPlayer("Ann");
            // Marks one achievement as earned by indexing the array with the enum value.
            Player.I.achievements[(int)AchievementType.QuietPlains] = 1;
            Play.Do("click MainMenu/BottomPanel/TrophyButton");
            Assert.Equal("QuietPlains", Play.Find<tk2dSprite>(Windows + "AchievementsPanel/QuietPlains").CurrentSprite.name);
            // An unearned achievement shows its sprite name with a "_dis" suffix, and an earned
            // one shows its plain name.
            Assert.Equal("Expert5_dis", Play.Find<tk2dSprite>(Windows + "AchievementsPanel/Expert5").CurrentSprite.name);

            // Calls the press handler directly, which leaves the description open as if the button
            // were held down. A full click on the same button hides it.
            Play.Find<AchievementElement>(Windows + "AchievementsPanel/Expert5").OnButtonAchievement_Down();
            Assert.Equal("Expert V", Play.Text(Windows + "AchievementsPanel/Description/Panel/Title"));
            Assert.Equal("Finish 50 levels with three stars.", Play.Text(Windows + "AchievementsPanel/Description/Panel/Body"));
            Play.Do("click " + Windows + "AchievementsPanel/Expert5");
            Assert.False(Play.Shown(Windows + "AchievementsPanel/Description/Panel"));

            Play.Do("click " + Windows + "AchievementsPanel/OK");
            Assert.False(Play.Shown(Windows + "AchievementsPanel"));
        }

        [Fact]
        public void CreditsOpenFromSettingsAndReturnToThem()
        {
            Play.NewPlayer("Ann");
            // Credits open from settings in place of the settings window. Closing credits brings
            // settings back.
            Play.Do("click MainMenu/BottomPanel/SettingsButton", "click " + Settings + "Credits");
            Assert.False(Play.Shown(Windows + "SettingsPanel"));
            Assert.True(Play.Shown(Windows + "CreditsPanel"));
            Play.Do("click " + Windows + "CreditsPanel/OK");
            Assert.False(Play.Shown(Windows + "CreditsPanel"));
            Assert.True(Play.Shown(Windows + "SettingsPanel"));
        }

        [Fact]
        public void ArtWalksItsPicturesAndStopsAtTheEnds()
        {
            Play.NewPlayer("Ann");
            Play.Do("click MainMenu/BottomPanel/ExtrasButton", "click " + Windows + "ExtrasPanel/Art");
            Assert.False(Play.Shown(Windows + "ExtrasPanel"));
            Assert.Equal("Art/art_01", Play.Find<Image>(Windows + "ArtPanel/Picture").sprite.name);
            // Left on the first picture stays on art_01.
            Play.Do("click " + Windows + "ArtPanel/Left");
            Assert.Equal("Art/art_01", Play.Find<Image>(Windows + "ArtPanel/Picture").sprite.name);
            // Three Right clicks from art_01 end on art_03, so the last click changes nothing.
            Play.Do("click " + Windows + "ArtPanel/Right", "click " + Windows + "ArtPanel/Right", "click " + Windows + "ArtPanel/Right");
            Assert.Equal("Art/art_03", Play.Find<Image>(Windows + "ArtPanel/Picture").sprite.name);
            Play.Do("click " + Windows + "ArtPanel/Left");
            Assert.Equal("Art/art_02", Play.Find<Image>(Windows + "ArtPanel/Picture").sprite.name);
            Play.Do("click " + Windows + "ArtPanel/OK");
            Assert.False(Play.Shown(Windows + "ArtPanel"));
        }

        [Fact]
        public void MusicTracksPlayOnceAndSwitchWhileTheMenuMusicLoops()
        {
            const string Track = Windows + "MusicPanel/music_world1";
            const string Other = Windows + "MusicPanel/music_world2";
            Play.NewPlayer("Ann");
            // After 121 seconds in the menu, the menu music is still playing.
            Play.Do("wait 121");
            Assert.True(AudioManager.I.musicSource.isPlaying);
            // Playing a track shows the pause sprite on its button. Clicking the same track again
            // returns to the menu music and the play sprite.
            Play.Do("click MainMenu/BottomPanel/ExtrasButton", "click " + Windows + "ExtrasPanel/Music", "click " + Track);
            Assert.Equal("music_world1", AudioManager.I.musicSource.clip.name);
            Assert.Equal("extras_music_pause", Play.Find<Image>(Track).sprite.name);

            Play.Do("click " + Track);
            Assert.Equal("music_main_menu", AudioManager.I.musicSource.clip.name);
            Assert.Equal("extras_music_play", Play.Find<Image>(Track).sprite.name);

            // Track, Other, Track ends with world1 playing, and only its button shows pause.
            Play.Do("click " + Track, "click " + Other, "click " + Track);
            Assert.Equal("music_world1", AudioManager.I.musicSource.clip.name);
            Assert.Equal("extras_music_pause", Play.Find<Image>(Track).sprite.name);
            Assert.Equal("extras_music_play", Play.Find<Image>(Other).sprite.name);

            // world1 is still playing after 119 seconds but has ended at 121. The menu music then
            // resumes, and the button goes back to play.
            Play.Do("wait 119");
            Assert.Equal("music_world1", AudioManager.I.musicSource.clip.name);
            Play.Do("wait 2");
            Assert.Equal("music_main_menu", AudioManager.I.musicSource.clip.name);
            Assert.Equal("extras_music_play", Play.Find<Image>(Track).sprite.name);
            Play.Do("wait 121");
            Assert.True(AudioManager.I.musicSource.isPlaying);
        }

        [Fact]
        public void GuidesOpenOnlyUpToTheMaxLevelAndShowTheChosenOne()
        {
            Play.NewPlayer("Ann");
            // Only levels 1 to 3 are open for guides.
            Player.I.MaxAvailableLevel = 3;
            Play.Do("click MainMenu/BottomPanel/ExtrasButton", "click " + Windows + "ExtrasPanel/Guides");
            Transform levels = Play.Find<Transform>(Windows + "GuidesPanel/Levels");
            // There is one guide button for each level up to Player.MAX_LEVEL. Child index 2 is
            // Level 3 and is clickable, and index 3 is Level 4 and is not.
            Assert.Equal(Player.MAX_LEVEL, levels.childCount);
            Assert.True(levels.GetChild(2).GetComponent<Button>().interactable);
            Assert.False(levels.GetChild(3).GetComponent<Button>().interactable);
            Assert.Equal("Level 4", levels.GetChild(3).Find("Name").GetComponent<Text>().text);
            Assert.Equal("Guides/guide_01", Play.Find<Image>(Windows + "GuidesPanel/Picture").sprite.name);

            // "#3" picks the third button clone, which shows guide_03.
            Play.Do("click " + Windows + "GuidesPanel/Levels/GuideButton(Clone)#3");
            Assert.Equal("Guides/guide_03", Play.Find<Image>(Windows + "GuidesPanel/Picture").sprite.name);
            // Commands.Execute is called directly rather than Play.Do, so the host's answer for a
            // click on the non-interactable fourth button can be checked.
            Assert.Contains("does not respond", Commands.Execute("click " + Windows + "GuidesPanel/Levels/GuideButton(Clone)#4"));
            Play.Do("click " + Windows + "GuidesPanel/OK");
            Assert.False(Play.Shown(Windows + "GuidesPanel"));

            Play.Do("click MainMenu/BottomPanel/ExtrasButton", "click " + Windows + "ExtrasPanel/Cancel");
            Assert.False(Play.Shown(Windows + "ExtrasPanel"));
        }
    }
}
