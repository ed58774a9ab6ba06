/*
 * Drives levels through the Play helpers (start a level, click past its start windows, wait in
 * game time) and checks land, expert and final achievements, the achievement and finish panels,
 * the trophy menu after a reboot, and the level twelve tutorial hint. PrepareHardModeSave builds a
 * hard-mode player, and EarnedOnFinishing runs the finish logic by calling
 * TaskManager.HandleWorkFinished directly, then returns AchievementManager's earned list. Player.I
 * is shared by every call inside a test, so the calls' order matters: an achievement earned by one
 * call is not earned again by the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AchievementTutorialTests
    {
        const string Windows = "GUI/Windows/";
        const string Objects = "Objects/";
        const string Hint = "Tutorials/Tutorial12/Hint";
        const string Pterodactyl = "Managers/EnemyManager/EnemyUnit_1";

        /// <summary>
        /// The level opens with StartPanel and then StartMessage, and play only begins once both
        /// are dismissed in that order.
        /// </summary>
        static void StartLevel(int level)
        {
            Play.StartLevel(level);
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        /// <summary>
        /// Levels 1 to 9 get one star and each listed level gets three, overwriting the one star;
        /// for example (1, 2, 10) leaves levels 1 and 2 at three, 3 to 9 at one, and level 10 at
        /// three. MaxAvailableLevel 10 makes level 10 playable. The save path from NewPlayer is
        /// returned so a test can Boot from it later.
        /// </summary>
        static string PrepareHardModeSave(params int[] threeStarLevels)
        {
            string save = Play.NewPlayer("Ann");
            Player.I.HigthComplexity = true;
            for (int level = 1; level < 10; level++)
            {
                // levelStars is zero-based, so level n is stored at n - 1.
                Player.I.levelStars[level - 1] = 1;
            }
            foreach (int level in threeStarLevels)
            {
                Player.I.levelStars[level - 1] = 3;
            }
            Player.I.MaxAvailableLevel = 10;
            Player.I.Save();
            return save;
        }

        /// <summary>
        /// Level 10's scene is always loaded, whatever level is passed; CurrentLevel and
        /// currStarsAmount are then overwritten so the finish logic counts the given level and star
        /// count instead. The exception count is checked before the list is read, so a throw inside
        /// the finish logic fails the test instead of yielding a short list.
        /// </summary>
        static List<AchievementType> EarnedOnFinishing(int level, int stars = 3)
        {
            StartLevel(10);
            Player.I.CurrentLevel = level;
            Player.I.currStarsAmount = stars;
            TaskManager.I.HandleWorkFinished(ObjectType.Obst_Stone01, new ResourcesAmount { food = 10 });
            Assert.Equal(0, Engine.ExceptionCount);
            return AchievementManager.I.earnedList;
        }

        [Fact]
        public void FinishingLevelTenInHardModeEarnsWildSteppeShowsItListsItAndTheMenuShowsItAfterARestart()
        {
            // The save is kept for the Boot below, which checks that the earned land survives a
            // restart.
            string save = PrepareHardModeSave();
            StartLevel(10);
            Play.Do("click " + Objects + "Res_Food_3", "click " + Objects + "Obst_Stone01_4");
            // Both the queued and the running actions must be empty before the next click, so that
            // food click starts the work that finishes the level.
            Play.WaitFor(() => ActionsQueueManager.I.actionsQueue.Count == 0 && ActionsQueueManager.I.actionsInProgress.Count == 0);
            Play.Do("click " + Objects + "Res_Food_5");
            // Waiting for the panel's animation makes sure the trophy sprite and the sound are
            // read while the panel is up.
            Play.WaitFor(() => AchievementManager.I.panel.IsAnimate);
            Assert.Equal("WildSteppe", Play.Find<tk2dBaseSprite>("Managers/AchievementManager/AchievementPanel/Trophy").CurrentSprite.name);
            Assert.Equal("sound_achievement_earn", AudioManager.I.soundSource.clip.name);
            Assert.Equal(1, Player.I.achievements[(int)AchievementType.WildSteppe]);

            Play.WaitFor(() => Play.Shown(Windows + "FinishPanel/Trophies/Trophy1"));
            Assert.Equal("WildSteppe", Play.Find<tk2dBaseSprite>(Windows + "FinishPanel/Trophies/Trophy1").CurrentSprite.name);
            // With only one new achievement, the finish panel fills Trophy1 and leaves Trophy2
            // hidden.
            Assert.False(Play.Shown(Windows + "FinishPanel/Trophies/Trophy2"));
            Play.WaitFor(() => !AchievementManager.I.panel.IsAnimate);

            // After the reboot the earned land uses its plain sprite name, while an unearned land
            // such as QuietPlains uses the name ending in "_dis".
            Play.Boot(save);
            Play.Do("click MainMenu/BottomPanel/TrophyButton");
            Assert.Equal("WildSteppe", Play.Find<tk2dBaseSprite>("MainMenu/Windows/AchievementsPanel/WildSteppe").CurrentSprite.name);
            Assert.Equal("QuietPlains_dis", Play.Find<tk2dBaseSprite>("MainMenu/Windows/AchievementsPanel/QuietPlains").CurrentSprite.name);
        }

        [Fact]
        public void InLevelTwelveBeatingThePterodactylShowsTheHintOnlyWhileTheTutorialIsOn()
        {
            Play.NewPlayer("Ann");
            Player.I.isGameBought = true;
            StartLevel(12);
            // The 1.5 seconds let the pterodactyl appear before its button is clicked.
            Play.Do("wait 1.5", "click " + Pterodactyl + "/Button");
            Play.WaitFor(() => Play.Shown(Hint));
            Play.Do("wait 0.1");
            Assert.Equal("The pterodactyl is beaten! Here is some food for your workers.", Play.Text(Hint + "/Text"));
            // Food ends at 25, written as 10 + 5 + 10; the second run below ends at 15, so the
            // hint's 10 is paid only while the tutorial is on.
            Assert.Equal(10 + 5 + 10, Player.I.ResourcesHave.food);
            Play.Do("click " + Hint + "/OK");
            Assert.False(Play.Shown(Hint));

            // The tutorial button followed by Yes in the confirm panel turns the tutorial off
            // before the level is started again.
            Play.Do("click GUI/HUD/LeftButtonsPanel/TutorialButton", "click " + Windows + "ConfirmPanel/Yes");
            StartLevel(12);
            Play.Do("wait 1.5", "click " + Pterodactyl + "/Button");
            Play.WaitFor(() => !Play.Shown(Pterodactyl));
            Play.Do("wait 1");
            Assert.False(Play.Shown(Hint));
            Assert.Equal(10 + 5, Player.I.ResourcesHave.food);
        }

        [Fact]
        public void OnlyTheLevelsOwnStepIsThereAndItLaunchesOnce()
        {
            Play.NewPlayer("Ann");
            Player.I.isGameBought = true;
            StartLevel(12);
            // Level 12 does not show Tutorial21, and firing LizardActivation changes nothing here,
            // so only this level's own tutorial step responds.
            Assert.False(Play.Shown("Tutorials/Tutorial21"));
            DDTutorialEventManager events = Play.Find<DDTutorialEventManager>("Tutorials");
            events.DDTutorialEvent("LizardActivation");
            events.DDTutorialEvent("PterodactilIsKill");
            Play.Do("wait 0.1", "click " + Hint + "/OK");
            // A second PterodactilIsKill does not bring the hint back, and food stays at 20 (10 +
            // 10), so the reward is paid once.
            events.DDTutorialEvent("PterodactilIsKill");
            Play.Do("wait 0.1");
            Assert.False(Play.Shown(Hint));
            Assert.Equal(10 + 10, Player.I.ResourcesHave.food);
        }

        [Fact]
        public void LandsAreEarnedByTheLevelFinishedAndOnlyOnceAndOnlyInHardMode()
        {
            // Land achievements come from the finished level: 9 earns nothing, 10 WildSteppe, 20
            // QuietPlains, 39 HolyMountains, and finishing 39 again earns nothing because it is
            // already held.
            PrepareHardModeSave();
            Assert.Empty(EarnedOnFinishing(9));
            Assert.Equal(new[] { AchievementType.WildSteppe }, EarnedOnFinishing(10));
            Assert.Equal(new[] { AchievementType.QuietPlains }, EarnedOnFinishing(20));
            Assert.Equal(new[] { AchievementType.HolyMountains }, EarnedOnFinishing(39));
            Assert.Empty(EarnedOnFinishing(39));

            // Bob is made without HigthComplexity, so finishing level 39 earns nothing.
            Play.NewPlayer("Bob");
            Assert.Empty(EarnedOnFinishing(39));
        }

        [Fact]
        public void ExpertsCountThreeStarLevelsUpToFiftyWithThisOneOnce()
        {
            // Levels 1 to 8 and 10 have three stars, nine in all. Finishing 9 with two stars keeps
            // nine, finishing 8 with three counts that level only once and keeps nine, and
            // finishing 9 with three makes ten, which earns Expert1.
            PrepareHardModeSave(1, 2, 3, 4, 5, 6, 7, 8, 10);
            Assert.Empty(EarnedOnFinishing(9, 2));
            Assert.Empty(EarnedOnFinishing(8, 3));
            Assert.Equal(new[] { AchievementType.Expert1 }, EarnedOnFinishing(9, 3));

            // A fresh player (Expert1 is earned again below) has three stars on levels 1 to 40 and
            // 51 to 60. Every land below Artifact1 is marked as earned so only expert achievements
            // can appear. Finishing 45 makes 41 counted levels, earning Expert1 to Expert4
            // together. Adding levels 41 to 49 and finishing 50 reaches 50 and earns Expert5,
            // while levels 51 to 60 are never counted.
            PrepareHardModeSave(Enumerable.Range(1, 40).Concat(Enumerable.Range(51, 10)).ToArray());
            for (int land = 0; land < (int)AchievementType.Artifact1; land++)
            {
                Player.I.achievements[land] = 1;
            }
            Assert.Equal(new[] { AchievementType.Expert1, AchievementType.Expert2, AchievementType.Expert3, AchievementType.Expert4 },
                EarnedOnFinishing(45, 3));
            for (int level = 41; level < 50; level++)
            {
                Player.I.levelStars[level - 1] = 3;
            }
            Assert.Equal(new[] { AchievementType.Expert5 }, EarnedOnFinishing(50, 3));
        }

        [Fact]
        public void EarningTheLastOfTheOthersEarnsMaxToo()
        {
            // Every achievement below MAX is held except WildSteppe, so earning WildSteppe
            // completes the set and MAX follows it in the earned list.
            PrepareHardModeSave();
            for (int i = 0; i < (int)AchievementType.MAX; i++)
            {
                Player.I.achievements[i] = i == (int)AchievementType.WildSteppe ? 0 : 1;
            }
            Assert.Equal(new[] { AchievementType.WildSteppe, AchievementType.MAX }, EarnedOnFinishing(10));
            Assert.Equal(1, Player.I.achievements[(int)AchievementType.MAX]);
        }
    }
}
