/*
 * Plays level six to check its enemies: the snake (EnemyUnit_1), the lizard (Gremlin_3) and
 * Chest_2. It also checks the fireman, taken from the fireman house's first worker, and the pool
 * obstacle, which turns a beaten enemy into Obst_HumanWarrior_5 once restored. Timing is checked
 * in game time, and pausing shows that movement and fights stand still. One test writes an edited
 * copy of level six into a fresh assets folder and points the engine at it with Engine.SetPaths
 * before starting the level. Destroyed Unity objects compare equal to null, so several waits end
 * on "== null".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Newtonsoft.Json.Linq;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EnemyTests
    {
        const string Enemies = "Managers/EnemyManager/";
        const string Objects = "Objects/";
        const string Windows = "GUI/Windows/";
        const string Snake = Enemies + "EnemyUnit_1";
        const string Lizard = Enemies + "Gremlin_3";
        const string OpenPause = "click GUI/HUD/LeftButtonsPanel/PauseButton";
        const string ClosePause = "click " + Windows + "PausePanel/Continue";

        /// <summary>
        /// A new player is made each time, so level six starts from its own start conditions.
        /// </summary>
        static void StartLevelSix()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(6);
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        static Fireman TheFireman()
        {
            // The cast throws if the house's first worker is not a Fireman.
            return (Fireman)Play.Find<House>(Objects + "Obj_FiremanHouse01_3").workers[0];
        }

        [Fact]
        public void EnemiesAppearAfterTheirDelaysOfGameTimeAndWalkTheirLoopStoppingWhileTheGameIsPaused()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(6);
            // Three seconds spent on the start windows do not bring the lizard, and it appears
            // only between 0.9 and 1.1 seconds after StartMessage closes, so enemy delays count
            // game time.
            Play.Do("wait 3");
            Assert.False(Play.Shown(Lizard));
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK", "wait 0.9");
            Assert.False(Play.Shown(Lizard));
            Play.Do("wait 0.2");
            Assert.True(Play.Shown(Lizard));
            Assert.False(Play.Shown(Snake));

            Play.Do("wait 1");
            EnemyUnit snake = Play.Find<EnemyUnit>(Snake);
            List<int> points = new List<int>();
            // Each change of the snake's path point is recorded, with repeats of the same point
            // skipped, until five points are collected; the expected 7, 10, 6, 5, 7 shows the loop
            // closing back at 7.
            Play.WaitFor(() =>
            {
                int point = snake.ObjectPathPoint.PointID;
                if (points.Count == 0 || points[points.Count - 1] != point)
                {
                    points.Add(point);
                }
                return points.Count == 5;
            });
            Assert.Equal(new[] { 7, 10, 6, 5, 7 }, points);
            Assert.Equal("Run", snake.animator.currentStateName);

            // While paused the snake keeps its position and its animator speed is 0, and both
            // change again 0.2 seconds after Continue.
            Play.Do(OpenPause);
            Vector3 at = snake.transform.position;
            Play.Do("wait 2");
            Assert.Equal(at, snake.transform.position);
            Assert.Equal(0f, snake.animator.speed);
            Play.Do(ClosePause, "wait 0.2");
            Assert.NotEqual(at, snake.transform.position);
            Assert.NotEqual(0f, snake.animator.speed);
        }

        [Fact]
        public void ClickingAnEnemySendsTheFiremanWhoBeatsItThenTheRestoredPoolWashesItIntoAWarrior()
        {
            StartLevelSix();
            Play.Do("wait 3", "click " + Snake + "/Button");
            EnemyUnit snake = Play.Find<EnemyUnit>(Snake);
            Fireman fireman = TheFireman();
            Vector3 waiting = snake.transform.position;
            // Once the fireman starts fighting, the snake stays where it was when clicked and
            // plays its own Fight state.
            Play.WaitFor(() => fireman.animator.currentStateName == "Fight");
            Assert.Equal(waiting, snake.transform.position);
            Assert.Equal("Fight", snake.animator.currentStateName);

            // When the fireman is done he is deactivated and the snake's button is hidden, but
            // task 0 stays at 0 until the pool is restored.
            Play.WaitFor(() => !fireman.gameObject.activeSelf);
            Assert.False(Play.Shown(Snake + "/Button"));
            Assert.Equal(0, TaskManager.I.taskHaveAmount[0]);

            // Restoring the pool destroys the beaten snake and creates the warrior, counting task
            // 0, and food ends back at 10 (written as 10 - 5 + 5).
            Play.Do("click " + Objects + "Obst_Pool_4");
            Play.WaitFor(() => snake == null);
            Assert.True(Play.Shown(Objects + "Obst_HumanWarrior_5"));
            Assert.Equal(1, TaskManager.I.taskHaveAmount[0]);
            Assert.Equal(10 - 5 + 5, Player.I.ResourcesHave.food);
        }

        [Fact]
        public void TheChestWalksItsPathAndItsThirdClickPlaysItsDeathWhichPaysItsReward()
        {
            StartLevelSix();
            // Chest_2 is present 4.1 seconds in, and the pause and continue that follow leave it
            // running.
            Play.Do("wait 4.1");
            Chest chest = Play.Find<Chest>(Enemies + "Chest_2");
            Assert.Contains("Chest_2", Play.Show("Managers/EnemyManager"));
            Play.Do(OpenPause, ClosePause);
            Assert.Equal("Run", chest.animator.currentStateName);
            Vector3 start = chest.transform.position;
            // Two clicks move the chest along but trigger no death and pay nothing, so food stays
            // at 10.
            Play.Do("click " + Enemies + "Chest_2/Button", "click " + Enemies + "Chest_2/Button");
            Assert.NotEqual(start, chest.transform.position);
            Assert.Null(chest.animator.lastTrigger);
            Assert.Equal(10, Player.I.ResourcesHave.food);

            // The third click sets the Dead trigger, and the reward is paid once the chest is
            // destroyed.
            Play.Do("click " + Enemies + "Chest_2/Button");
            Assert.Equal("Dead", chest.animator.lastTrigger);
            Play.WaitFor(() => chest == null);
            ResourcesAmount have = Player.I.ResourcesHave;
            // Each reward lies between 3 and 6; food is checked on top of the starting 10.
            Assert.InRange(have.food, 10 + 3, 10 + 6);
            Assert.InRange(have.wood, 3, 6);
            Assert.InRange(have.stone, 3, 6);
            Assert.InRange(have.gem, 3, 6);
        }

        [Fact]
        public void EnemiesThatEnterByAOneShotPointPatrolThereAndBackOnceThenLeaveByIt()
        {
            // A fresh player save and an empty assets folder are made. Config and Localization are
            // linked from the shipped assets, and only Levels holds the edited level file.
            string save = Play.NewPlayer("Ann");
            string assets = Play.NewSave();
            foreach (string folder in new[] { "Config", "Localization" })
            {
                Directory.CreateSymbolicLink(Path.Combine(assets, folder), Path.Combine(Start.StreamingAssets, folder));
            }
            Directory.CreateDirectory(Path.Combine(assets, "Levels"));
            JObject level = JObject.Parse(File.ReadAllText(Path.Combine(Start.StreamingAssets, "Levels", "level_06.txt")));
            // For every enemy whose id is not 3, the first path point becomes one-shot and the
            // last point is removed.
            foreach (JToken enemy in level["enemies"].Where(a => (int)a["id"] != 3))
            {
                JArray points = (JArray)enemy["path"]["points"];
                points[0]["isOneShot"] = true;
                points.RemoveAt(points.Count - 1);
            }
            File.WriteAllText(Path.Combine(assets, "Levels", "level_06.txt"), level.ToString());
            // The engine must be pointed at the new folders before StartLevel, or the shipped
            // level file would be loaded.
            Engine.SetPaths(assets, save);
            Play.StartLevel(6);
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK", "wait 4.5");
            EnemyUnit snake = Play.Find<EnemyUnit>(Snake);
            Chest chest = Play.Find<Chest>(Enemies + "Chest_2");
            // The expected exit is the first path point's position with the workers layer offset
            // added, matching where moving objects are placed.
            Vector3 spawn = snake.info.path.points[0].point.PointPosition + BaseMoveableObject.WorkersLayer;
            Vector3 last = snake.transform.position;
            // The last position is kept only while the snake exists, so after it leaves the value
            // is where it stood when removed; the wait allows up to 120 seconds.
            Play.WaitFor(() =>
            {
                if (snake != null)
                {
                    last = snake.transform.position;
                }
                return snake == null && chest == null;
            }, 120);
            Assert.Equal(spawn, last);
            // Leaving on its own does not count as beaten, so task 0 stays at 0.
            Assert.Equal(0, TaskManager.I.taskHaveAmount[0]);
        }

        [Fact]
        public void TheFiremanRemovesTheLizardWhereItStoppedAndItsRemovalRaisesItsTutorialEvent()
        {
            StartLevelSix();
            List<string> events = new List<string>();
            Action<string> listen = events.Add;
            // LizardActivate is static, so the handler is removed in finally to keep it out of
            // other tests even if an assert fails.
            DDObjectsPool.LizardActivate += listen;
            try
            {
                int achievements = 0;
                EnemyManager.I.gremlinAchievement += () => achievements++;
                Play.Do("wait 1.5", "click " + Lizard + "/Button");
                Gremlin lizard = Play.Find<Gremlin>(Lizard);
                Vector3 at = lizard.transform.position;
                Play.WaitFor(() => TheFireman().animator.currentStateName == "Fight");
                Assert.Equal(at, lizard.transform.position);
                // At the start of the fight the lizard has stopped where it was clicked, and no
                // tutorial event has been raised yet.
                Assert.Empty(events);

                Play.WaitFor(() => lizard == null);
                // The lizard's removal raises LizardActivation once and fires gremlinAchievement
                // once, and it counts task 2 and gives 2 gems.
                Assert.Equal(new[] { "LizardActivation" }, events);
                Assert.Equal(1, achievements);
                Assert.Equal(1, TaskManager.I.taskHaveAmount[2]);
                Assert.Equal(2, Player.I.ResourcesHave.gem);
            }
            finally
            {
                DDObjectsPool.LizardActivate -= listen;
            }
        }

        [Fact]
        public void RestoringThePoolBeatingTheSnakeAndChasingTheLizardFinishesTheLevel()
        {
            StartLevelSix();
            // The pool is restored first, and after 2.5 seconds both enemies are clicked, which
            // together finish every counted task.
            Play.Do("click " + Objects + "Obst_Pool_4", "wait 2.5", "click " + Lizard + "/Button", "click " + Snake + "/Button");
            Play.WaitFor(() => Play.Shown(Windows + "FinishPanel"));
            // Tasks 0 to 2 are met and the fourth slot stays 0; finishing unlocks level 7.
            Assert.Equal(new[] { 1, 1, 1, 0 }, TaskManager.I.taskHaveAmount);
            Assert.True(Play.Shown(Objects + "Obst_HumanWarrior_5"));
            Assert.Equal(7, Player.I.MaxAvailableLevel);
        }

        [Fact]
        public void AnEnemyStillOnItsWayWhenThePoolIsRestoredIsWashedOnlyWhenItGetsThere()
        {
            StartLevelSix();
            Play.Do("wait 2.1");
            EnemyUnit snake = Play.Find<EnemyUnit>(Snake);
            // Waiting for point 10 and then point 6 catches the snake at a known place on its loop
            // before it is clicked.
            Play.WaitFor(() => snake.ObjectPathPoint.PointID == 10);
            Play.WaitFor(() => snake.ObjectPathPoint.PointID == 6);
            Play.Do("click " + Snake + "/Button");
            BaseMapObject pool = Play.Find<BaseMapObject>(Objects + "Obst_Pool_4");
            // The wait ends when the snake's work point sits under the pool, meaning it has been
            // sent there, while its position still differs from that point.
            Play.WaitFor(() => snake.workPoint != null && snake.workPoint.visualPoint.parent == pool.workPointParent);
            Vector3 bath = snake.workPoint.visualPoint.position + BaseMoveableObject.WorkersLayer;
            Assert.NotEqual(bath, snake.transform.position);

            // The pool's removal is finished directly, without its work time, while the snake is
            // still on its way.
            ObjectsManager.I.HandleWorkFinished(pool, ActionType.Act_Obst_Remove);
            Vector3 last = snake.transform.position;
            Play.WaitFor(() =>
            {
                if (snake != null)
                {
                    last = snake.transform.position;
                }
                return snake == null;
            });
            // The snake is removed only at the bath point, and exactly one warrior exists
            // afterwards.
            Assert.Equal(bath, last);
            Assert.Single(ObjectsManager.I.objectsList.FindAll(a => a != null && a.IsHumanWarrior));
        }

        [Fact]
        public void AFightLastsItsTimeInGameTimeSoPausingHoldsIt()
        {
            StartLevelSix();
            Play.Do("wait 3", "click " + Snake + "/Button");
            Play.WaitFor(() => TheFireman().animator.currentStateName == "Fight");
            // Six paused seconds do not count, so 4.5 seconds after Continue the fight is still on
            // and by 5.1 seconds it is over.
            Play.Do(OpenPause, "wait 6", ClosePause, "wait 4.5");
            Assert.True(Play.Shown(Snake + "/Button"));
            Play.Do("wait 0.6");
            Assert.False(Play.Shown(Snake + "/Button"));
        }
    }
}
