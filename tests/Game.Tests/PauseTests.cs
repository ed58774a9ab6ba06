/*
 * Tests the in-level pause window and the HUD buttons next to it. They cover freezing game time,
 * restarting the level from scratch, settings opened from pause, leaving for the map or menu
 * through the Loader scene, and the tutorial toggle. Each test starts level 1 through
 * StartLevelOne, and the tutorial test then also starts level 12.
 */
using Host;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PauseTests
    {
        /// <summary>
        /// Paths and a command string shared by the tests. OpenPause is a whole command ready for
        /// Play.Do.
        /// </summary>
        const string Windows = "GUI/Windows/";
        const string Pause = Windows + "PausePanel/";
        const string Confirm = Windows + "ConfirmPanel/";
        const string OpenPause = "click GUI/HUD/LeftButtonsPanel/PauseButton";
        const string TutorialButton = "GUI/HUD/LeftButtonsPanel/TutorialButton";

        /// <summary>
        /// Starts level 1 and clicks through its three dialogs and the start windows so the HUD can
        /// be used.
        /// </summary>
        static void StartLevelOne()
        {
            Play.StartLevel(1);
            Play.Do("click GUI/Dialogs/King1/OK", "click GUI/Dialogs/Layla/OK", "click GUI/Dialogs/King1/OK",
                "click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        [Fact]
        public void PauseStopsGameTimeAndContinueRunsItAgain()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            Play.Do(OpenPause);
            // Pause sets the game time scale to 0. On level 1 the pause window has no Guide
            // button.
            Assert.Equal(0f, AppTimer.I.gameTimeScale);
            Assert.False(Play.Shown(Pause + "Guide"));
            // Game time read at pause must not change during 2 seconds of waiting.
            float paused = AppTimer.I.gameTime;
            Play.Do("wait 2");
            Assert.Equal(paused, AppTimer.I.gameTime);

            Play.Do("click " + Pause + "Continue", "wait 2");
            Assert.False(Play.Shown(Windows + "PausePanel"));
            Assert.Equal(1f, AppTimer.I.gameTimeScale);
            // After Continue, 2 seconds of waiting must add more than 1.9 seconds of game time.
            // The margin allows for frame steps.
            Assert.True(AppTimer.I.gameTime > paused + 1.9f);
        }

        [Fact]
        public void RestartAsksThenStartsLevelOneAgainFromItsFile()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // Food is raised to 40 only so that the restart can be seen putting it back to the
            // level's 10.
            Player.I.ResourcesHave.food = 40;
            Play.Do(OpenPause, "click " + Pause + "Restart");
            Assert.Equal("Restart", Play.Text(Confirm + "Title"));
            Assert.Equal("Restart the level? Its progress will be lost.", Play.Text(Confirm + "Body"));
            // Answering No returns to the pause window rather than to the game.
            Play.Do("click " + Confirm + "No");
            Assert.True(Play.Shown(Windows + "PausePanel"));

            // Yes reloads level 1. It shows King1 again, resets the food in the stock and on the
            // HUD, creates one object for each entry in the level data, and clears all four task
            // counters.
            Play.Do("click " + Pause + "Restart", "click " + Confirm + "Yes", "wait 3");
            Assert.Equal("Game_temp", Engine.ActiveSceneName);
            Assert.Equal(1, Player.I.CurrentLevel);
            Assert.True(Play.Shown("GUI/Dialogs/King1"));
            Assert.Equal(10, Player.I.ResourcesHave.food);
            Assert.Equal("10", Play.Text("GUI/HUD/ResourcesPanel/Food"));
            Assert.Equal(LevelDataManager.I.LevelData.objects.Count, ObjectsManager.I.objectsList.Count);
            Assert.Equal(new[] { 0, 0, 0, 0 }, TaskManager.I.taskHaveAmount);
        }

        [Fact]
        public void SettingsFromPauseSaveOrDeclineAndReturnToPause()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // Settings opened from pause return to pause on OK. The slider value 0.4 is saved as
            // 40.
            Play.Do(OpenPause, "click " + Pause + "Settings", "set " + Windows + "SettingsPanel/SoundSlider 0.4", "click " + Windows + "SettingsPanel/OK");
            Assert.Equal(40, Player.I.SoundVolume);
            Assert.True(Play.Shown(Windows + "PausePanel"));
            Assert.False(Play.Shown(Windows + "SettingsPanel"));

            // Decline restores 40, and the game stays paused with a time scale of 0.
            Play.Do("click " + Pause + "Settings", "set " + Windows + "SettingsPanel/SoundSlider 0.9", "click " + Windows + "SettingsPanel/Decline");
            Assert.Equal(40, Player.I.SoundVolume);
            Assert.True(Play.Shown(Windows + "PausePanel"));
            Assert.Equal(0f, AppTimer.I.gameTimeScale);

            // Switching fullscreen off from pause asks first. No keeps fullscreen and flips the
            // toggle back on, and Yes applies the change.
            Play.Do("click " + Pause + "Settings", "set " + Windows + "SettingsPanel/Fullscreen off", "click " + Windows + "ConfirmPanel/No");
            Assert.True(Player.I.Fullscreen);
            Assert.True(Play.Find<tk2dUIToggleButton>(Windows + "SettingsPanel/Fullscreen").IsOn);
            Play.Do("set " + Windows + "SettingsPanel/Fullscreen off", "click " + Windows + "ConfirmPanel/Yes");
            Assert.False(Player.I.Fullscreen);
            Assert.False(Play.Shown(Windows + "ConfirmPanel"));
            Assert.False(Play.Find<tk2dUIToggleButton>(Windows + "SettingsPanel/Fullscreen").IsOn);
        }

        [Fact]
        public void ExitToMapAndToMenuAskFirstAndGoThroughTheLoader()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // The HUD food text is kept from level 1 to show that it is no longer updated once the
            // map has loaded.
            tk2dTextMesh food = Play.Find<tk2dTextMesh>("GUI/HUD/ResourcesPanel/Food");
            Play.Do(OpenPause, "click " + Pause + "Map");
            Assert.Equal("Exit to map", Play.Text(Confirm + "Title"));
            Play.Do("click " + Confirm + "No");
            Assert.True(Play.Shown(Windows + "PausePanel"));
            // Yes goes to Loader with NextScene set to MetaMap, and RunUntilLoaded then finishes
            // the load.
            Play.Do("click " + Pause + "Map", "click " + Confirm + "Yes", "wait 1");
            Assert.Equal("Loader", Engine.ActiveSceneName);
            Assert.Equal("MetaMap", Player.I.NextScene);
            Start.RunUntilLoaded();
            Assert.Equal("MetaMap", Engine.ActiveSceneName);
            // Adding 5 food on the map leaves the old HUD text at 10.
            Player.I.AddResources(new ResourcesAmount { food = 5 }, Vector3.zero);
            Assert.Equal("10", food.text);

            StartLevelOne();
            Play.Do(OpenPause, "click " + Pause + "Menu");
            Assert.Equal("Exit to menu", Play.Text(Confirm + "Title"));
            Play.Do("click " + Confirm + "Yes", "wait 1");
            Assert.Equal("Loader", Engine.ActiveSceneName);
            Start.RunUntilLoaded();
            Assert.Equal("MainMenu", Engine.ActiveSceneName);
        }

        [Fact]
        public void TheTutorialButtonShowsOnTutorialLevelsAndAsksBeforeItFlips()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // Level 1 has no tutorial button.
            Assert.False(Play.Shown(TutorialButton));

            // The game is marked as bought so that level 12 can be started.
            Player.I.isGameBought = true;
            Play.StartLevel(12);
            Assert.True(Player.I.TutorialEnabled);
            Assert.Equal("Disable tutorial", Play.Text(TutorialButton + "/Label"));

            // Turning the tutorial off asks first. No keeps it on, and Yes switches it off and
            // changes the label to "Enable tutorial".
            Play.Do("click " + TutorialButton);
            Assert.Equal("Turn the tutorial off?", Play.Text(Confirm + "Body"));
            Play.Do("click " + Confirm + "No");
            Assert.True(Player.I.TutorialEnabled);
            Assert.False(Play.Shown(Windows + "ConfirmPanel"));

            Play.Do("click " + TutorialButton, "click " + Confirm + "Yes");
            Assert.False(Player.I.TutorialEnabled);
            Assert.Equal("Enable tutorial", Play.Text(TutorialButton + "/Label"));
        }
    }
}
