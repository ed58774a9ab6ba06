/*
 * Walks from the main menu's Play button into the comic screens and the level maps. It checks
 * which scene loads and how spots, points, flags and stars show a player's progress. It also
 * covers refusing locked and closed levels, switching to the second map for levels above 50, and
 * the map's windows. "wait 5" gives each scene load time to finish.
 */
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MapTests
    {
        /// <summary>
        /// Prefix for level objects on the map, such as Levels + "Level1/Flag".
        /// </summary>
        const string Levels = "MetaMap/Levels/";

        /// <summary>
        /// Marks the first comic as seen so that Play goes straight to the map instead of
        /// Screensaver1, then waits for the scene to load.
        /// </summary>
        static void OpenMap()
        {
            Player.I.comicsShowed[0] = 1;
            Play.Do("click MainMenu/BottomPanel/PlayButton", "wait 5");
        }

        /// <summary>
        /// Returns the name of the sprite currently shown at path, which is how spot and point
        /// states are read.
        /// </summary>
        static string Sprite(string path)
        {
            return Play.Find<tk2dBaseSprite>(path).CurrentSprite.name;
        }

        [Fact]
        public void FirstPlayShowsTheComicThenTheMap()
        {
            Play.NewPlayer("Ann");
            // comicsShowed[0] is still 0 for a new player, so Play opens the comic scene, and
            // entering it sets the flag to 1.
            Play.Do("click MainMenu/BottomPanel/PlayButton", "wait 5");
            Assert.Equal("Screensaver1", Engine.ActiveSceneName);
            Assert.Equal(1, Player.I.comicsShowed[0]);
            const string text = "Screensaver/Screen1/Texts/ComicText(Clone)";
            Assert.Equal("Long ago the valley was green and its people lived in peace.", Play.Find<UnityEngine.UI.Text>(text).text);

            // Screen1 takes three Next clicks. The third closes it and shows Screen2, whose three
            // clicks load MetaMap.
            Play.Do("click Screensaver/Screen1/Next");
            Assert.Equal("Then a storm came and swept away their homes.", Play.Find<UnityEngine.UI.Text>(text).text);
            Play.Do("click Screensaver/Screen1/Next", "click Screensaver/Screen1/Next");
            Assert.False(Play.Shown("Screensaver/Screen1"));
            Assert.Equal("The king sent his best workers out into the valley.", Play.Find<UnityEngine.UI.Text>("Screensaver/Screen2/Texts/ComicText(Clone)").text);
            Play.Do("click Screensaver/Screen2/Next", "click Screensaver/Screen2/Next", "click Screensaver/Screen2/Next", "wait 5");
            Assert.Equal("MetaMap", Engine.ActiveSceneName);

            // On a second Play the comic flag is already set, so the map opens directly.
            Play.Do("click MetaMap/Panel/MenuButton", "wait 5", "click MainMenu/BottomPanel/PlayButton", "wait 5");
            Assert.Equal("MetaMap", Engine.ActiveSceneName);
        }

        [Fact]
        public void TheMapShowsOpenStarredAndClosedLevels()
        {
            Play.NewPlayer("Ann");
            // Two stars on the first level, set before the map builds its spots.
            Player.I.levelStars[0] = 2;
            OpenMap();
            Assert.Equal("spot_4", Sprite(Levels + "Level1"));
            Assert.Equal("Point_Silver", Sprite(Levels + "Level1/Point"));
            Assert.True(Play.Shown(Levels + "Level1/Flag"));
            Assert.True(Play.Shown(Levels + "Level1/Stars/Star2"));
            Assert.False(Play.Shown(Levels + "Level1/Stars/Star3"));
            // The selection effect sits on the current level's spot.
            Assert.Equal(Play.Find<Transform>(Levels + "Level1").position, Play.Find<Transform>("MetaMap/SelectEffect").position);
            Assert.Equal("spot_1", Sprite(Levels + "Level2"));
            Assert.Equal("Point_Closed", Sprite(Levels + "Level2/Point"));

            // Level 2 is closed, so clicking it leaves CurrentLevel at 1 and the flag on Level1.
            Play.Do("click " + Levels + "Level2");
            Assert.Equal(1, Player.I.CurrentLevel);
            Assert.True(Play.Shown(Levels + "Level1/Flag"));
            Assert.False(Play.Shown(Levels + "Level2/Flag"));

            // Raising MaxAvailableLevel to 2 opens the level, so the same click now moves both the
            // flag and the selection effect.
            Player.I.MaxAvailableLevel = 2;
            Play.Do("click " + Levels + "Level2");
            Assert.False(Play.Shown(Levels + "Level1/Flag"));
            Assert.Equal(Play.Find<Transform>(Levels + "Level2").position, Play.Find<Transform>("MetaMap/SelectEffect").position);
        }

        [Fact]
        public void ALevelNotUnlockedShowsTheLockMessageAndDoesNotStart()
        {
            Play.NewPlayer("Ann");
            Player.I.CurrentLevel = 11;
            // Saved before the map opens so the map reads level 11 as current.
            Player.I.Save();
            OpenMap();
            // With isGameBought false, Play on level 11 shows the lock message and no scene change
            // happens.
            Play.Do("click MetaMap/Panel/PlayButton");
            Assert.Equal("This level is locked. Buy the full game to play it.", Play.Text("MetaMap/Windows/LockMessagePanel/Body"));
            Play.Do("click MetaMap/Windows/LockMessagePanel/OK", "wait 5");
            Assert.False(Play.Shown("MetaMap/Windows/LockMessagePanel"));
            Assert.Equal("MetaMap", Engine.ActiveSceneName);
            Assert.False(Player.I.isGameBought);

            // Level 10 starts normally and goes through the Loader scene.
            Play.Do("click " + Levels + "Level10", "click MetaMap/Panel/PlayButton");
            Assert.False(Play.Shown("MetaMap/Windows/LockMessagePanel"));
            Assert.Equal("Loader", Engine.ActiveSceneName);
        }

        [Fact]
        public void LevelsAbove50UseTheSecondMapOnceItsComicIsShown()
        {
            Play.NewPlayer("Ann");
            // With only the first comic seen, level 53 cannot be shown. The plain map opens and
            // CurrentLevel is pulled back to 50.
            Player.I.CurrentLevel = 53;
            OpenMap();
            Assert.Equal("MetaMap", Engine.ActiveSceneName);
            Assert.Equal(50, Player.I.CurrentLevel);
            Assert.True(Play.Shown(Levels + "Level50/Flag"));

            Play.Do("click MetaMap/Panel/MenuButton", "wait 5");
            Player.I.CurrentLevel = 53;
            // Once comicsShowed[7] is set, the same level 53 opens SecondaryMetaMap and keeps the
            // level. That map has no Level50 object.
            Player.I.comicsShowed[7] = 1;
            Play.Do("click MainMenu/BottomPanel/PlayButton", "wait 5");
            Assert.Equal("SecondaryMetaMap", Engine.ActiveSceneName);
            Assert.Equal(53, Player.I.CurrentLevel);
            Assert.True(Play.Shown(Levels + "Level53/Flag"));
            Assert.False(Play.Shown(Levels + "Level50"));
        }

        [Fact]
        public void TheMapsWindowsOpenAndCloseAndBackLeadsToTheMenu()
        {
            Play.NewPlayer("Ann");
            OpenMap();
            const string windows = "MetaMap/Windows/";
            Play.Do("click MetaMap/Panel/SettingsButton");
            Assert.True(Play.Shown(windows + "SettingsPanel"));
            Play.Do("click " + windows + "SettingsPanel/OK");
            Assert.False(Play.Shown(windows + "SettingsPanel"));

            foreach (string window in new[] { "Art", "Guides" })
            {
                string panel = window == "Art" ? "ArtPanel" : "GuidesPanel";
                // Opening Art or Guides from Extras closes Extras, and each panel's OK closes the
                // panel itself.
                Play.Do("click MetaMap/Panel/ExtrasButton", "click " + windows + "ExtrasPanel/" + window);
                Assert.False(Play.Shown(windows + "ExtrasPanel"));
                Assert.True(Play.Shown(windows + panel));
                Play.Do("click " + windows + panel + "/OK");
                Assert.False(Play.Shown(windows + panel));
            }
            Play.Do("click MetaMap/Panel/ExtrasButton", "click " + windows + "ExtrasPanel/Cancel");
            Assert.False(Play.Shown(windows + "ExtrasPanel"));

            Play.Do("click MetaMap/Panel/MenuButton", "wait 5");
            Assert.Equal("MainMenu", Engine.ActiveSceneName);
        }
    }
}
