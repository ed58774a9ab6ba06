/*
 * Plays real levels through host commands, engine frames and direct calls to game managers. It
 * checks hover info panels, the worker's walk and animations, paying for obstacles and building
 * places, building production and upgrades, and refusals when there is no path or no resources. It
 * also covers the action queue limit, task counting, the finish window, and star and coin rewards.
 * The helpers at the top start level 1 or 2 and play level 1 to its end. Play.WaitFor with
 * Play.Idle waits until the worker has nothing left to do.
 */
using System;
using System.Collections.Generic;
using Host;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlayLevelTests
    {
        const string Objects = "Objects/";
        const string Hud = "GUI/HUD/";
        const string Windows = "GUI/Windows/";
        const string ActionPanels = "Managers/ActionPanels/Panels/";
        const string InfoPanels = "Managers/InfoPanels/Panels/";
        const string Effects = "Managers/EffectManager/";
        /// <summary>
        /// The worker that belongs to house Obj_House01_2 on level 1.
        /// </summary>
        const string WorkerPath = Objects + "Obj_House01_2/Worker1";

        /// <summary>
        /// Starts level 1 and clicks through its three dialogs and the start windows so the objects
        /// can be clicked.
        /// </summary>
        static void StartLevelOne()
        {
            Play.StartLevel(1);
            Play.Do("click GUI/Dialogs/King1/OK", "click GUI/Dialogs/Layla/OK", "click GUI/Dialogs/King1/OK",
                "click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        /// <summary>
        /// Level 2 opens with only the start panel and the start message.
        /// </summary>
        static void StartLevelTwo()
        {
            Play.StartLevel(2);
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        /// <summary>
        /// Finishes level 1. The first batch gathers food and wood and clears the stone. Res_Wood_7
        /// is clicked only after that batch is idle, because at the start no path reaches it. The
        /// building place comes last, after the worker is idle again.
        /// </summary>
        static void FinishLevelOne()
        {
            Play.Do("click " + Objects + "Res_Food_3", "click " + Objects + "Res_Food_4", "click " + Objects + "Res_Food_9",
                "click " + Objects + "Obst_Stone01_6", "click " + Objects + "Res_Wood_5");
            Play.WaitFor(Play.Idle);
            Play.Do("click " + Objects + "Res_Wood_7");
            Play.WaitFor(Play.Idle);
            Play.Do("click " + Objects + "Obj_BuildingPlace_8");
            Play.WaitFor(() => Play.Shown(Windows + "FinishPanel"));
        }

        static string Sprite(string path)
        {
            return Play.Find<tk2dBaseSprite>(path).CurrentSprite.name;
        }

        [Fact]
        public void HoveringAnObjectShowsWhatItNeedsAndGivesAfterADelay()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // After 0.4 seconds of hover no panel is shown yet. By 0.6 seconds it shows a need of
            // one builder and a yield of 5 food.
            Play.Do("hover " + Objects + "Res_Food_3", "wait 0.4");
            Assert.False(Play.Shown(InfoPanels + "InfoPanel1"));

            Play.Do("wait 0.2");
            Assert.Equal("Food", Play.Text(InfoPanels + "InfoPanel1/Title"));
            Assert.Equal("ico_head_builder", Sprite(InfoPanels + "InfoPanel1/NeedGroup/Icon1"));
            Assert.Equal("1", Play.Text(InfoPanels + "InfoPanel1/NeedGroup/Value1"));
            Assert.Equal("resurses_food_1", Sprite(InfoPanels + "InfoPanel1/GiveGroup/Icon"));
            Assert.Equal("5", Play.Text(InfoPanels + "InfoPanel1/GiveGroup/Value"));

            // Leaving the object hides the panel within 0.1 seconds.
            Play.Do("leave " + Objects + "Res_Food_3", "wait 0.1");
            Assert.False(Play.Shown(InfoPanels + "InfoPanel1"));

            // Showing panel 3 with three costs and then with only wood 4 leaves 4 in the first
            // slot and hides the unused slots. The second call clears the slots filled by the
            // first.
            InfoPanel three = InfoPanelManager.I.panels[2];
            three.Show("game_hnt_need", "game_hnt_need", "game_hnt_give", new ResourcesAmount { food = 1, wood = 2, stone = 3 }, new ResourcesAmount(), "");
            three.Show("game_hnt_need", "game_hnt_need", "game_hnt_give", new ResourcesAmount { wood = 4 }, new ResourcesAmount(), "");
            Assert.Equal("4", Play.Text(InfoPanels + "InfoPanel3/NeedGroup/Value1"));
            Assert.False(Play.Shown(InfoPanels + "InfoPanel3/NeedGroup/Icon2"));
            Assert.False(Play.Shown(InfoPanels + "InfoPanel3/NeedGroup/Value3"));
            InfoPanelManager.I.panels[0].Show("game_hnt_need", "game_hnt_need", "game_hnt_give", new ResourcesAmount { food = 1, wood = 2 }, new ResourcesAmount(), "");
            Assert.Equal("1", Play.Text(InfoPanels + "InfoPanel1/NeedGroup/Value1"));

            // Reloads the level while panels are still up. The following Do then makes the
            // exception check cover their teardown.
            Play.StartLevel(1);
            Play.Do("wait 0.1");
        }

        [Fact]
        public void ClickingAFoodPileSendsTheWorkerAlongThePathToBringTheFoodHome()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            Play.Do("click " + Objects + "Res_Food_3");
            // A checkmark clone on the pile marks it as accepted.
            Assert.True(Play.Shown(Objects + "Res_Food_3/checkmark(Clone)"));
            Worker worker = Play.Find<Worker>(WorkerPath);

            // The junction is a point on the worker's route, moved onto the workers' layer. Each
            // frame records the worker's closest distance to it and each animator state seen,
            // until the pile is gone.
            Vector3 junction = new Vector3(-250, 0, 0) + BaseMoveableObject.WorkersLayer;
            float closest = float.MaxValue;
            HashSet<string> states = new HashSet<string>();
            Play.WaitFor(() =>
            {
                closest = Mathf.Min(closest, Vector3.Distance(worker.transform.position, junction));
                states.Add(worker.animator.currentStateName);
                return !Play.Shown(Objects + "Res_Food_3");
            });
            Assert.True(closest < 17f);
            Assert.Equal(new[] { "Run", "Take" }, states);
            // Food goes from 10 to 15. The task text shows what is still needed: 15 at the start,
            // 10 after one pile of 5.
            Assert.Equal("15", Play.Text(Hud + "ResourcesPanel/Food"));
            Assert.Equal("^c620FGather food^c00DF (10)", Play.Text(Hud + "TasksPanel/Task1/Text"));

            // The worker is still out when the pile vanishes and becomes inactive once home, at
            // path point 2.
            Assert.True(worker.gameObject.activeSelf);
            Play.WaitFor(() => !worker.gameObject.activeSelf);
            Assert.Equal(2, worker.ObjectPathPoint.PointID);
        }

        [Fact]
        public void AnObstacleOrAPlaceIsPaidAtOnceThenClearedOrBuilt()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // Without wood, the building place shows the missing wood amount of 10 and nothing is
            // queued.
            Play.Do("click " + Objects + "Obj_BuildingPlace_8");
            Assert.Equal("resurses_wood_1", Sprite(ActionPanels + "NoResourcesPanel1/Icon1"));
            Assert.Equal("10", Play.Text(ActionPanels + "NoResourcesPanel1/Value1"));
            Assert.True(Play.Idle());

            // The stone costs 5 food, taken at the click: 10 becomes 5.
            Play.Do("click " + Objects + "Obst_Stone01_6");
            Assert.Equal("5", Play.Text(Hud + "ResourcesPanel/Food"));
            Play.WaitFor(() => Play.Shown(Effects + "kEffect_StoneDestruction(Clone)"));
            Assert.Equal("sound_worker_mine", AudioManager.I.soundSource.clip.name);
            Assert.True(Play.Shown(Effects + "kEffect_BuildingLoop(Clone)"));
            // When the stone is gone the loop effect ends and 3 stone are gained. Food stays 5, so
            // the cost is not taken again.
            Play.WaitFor(() => !Play.Shown(Objects + "Obst_Stone01_6"));
            Assert.False(Play.Shown(Effects + "kEffect_BuildingLoop(Clone)"));
            Assert.Equal("3", Play.Text(Hud + "ResourcesPanel/Stone"));
            Assert.Equal("5", Play.Text(Hud + "ResourcesPanel/Food"));

            Play.Do("click " + Objects + "Res_Food_4");
            // The pile brings food back to 10, and 10 wood is added. The building place then takes
            // 5 food and all 10 wood, leaving 5 and 0.
            Player.I.AddResources(new ResourcesAmount { wood = 10 });
            Play.WaitFor(Play.Idle);
            Play.Do("click " + Objects + "Obj_BuildingPlace_8");
            Assert.Equal("5", Play.Text(Hud + "ResourcesPanel/Food"));
            Assert.Equal("0", Play.Text(Hud + "ResourcesPanel/Wood"));
            Play.WaitFor(() => Play.Shown(Objects + "Obj_Sawmill01_10"));
            Play.Do("wait 0.1");
            Assert.False(Play.Shown(Objects + "Obj_BuildingPlace_8"));
            // The sawmill appears at this position, and the building place is removed once 0.1
            // seconds have passed.
            Assert.Equal(new Vector3(420, -270, 0), Play.Find<Transform>(Objects + "Obj_Sawmill01_10").position);
            Assert.False(Play.Shown(Hud + "TasksPanel/Task3"));
        }

        [Fact]
        public void ABuiltMillProducesFoodAndCanBeUpgradedForTheNextLevelsCost()
        {
            Play.NewPlayer("Ann");
            StartLevelTwo();
            Play.Do("click " + Objects + "Res_Stone_3");
            Play.WaitFor(Play.Idle);
            Play.Do("click " + Objects + "Obj_BuildingPlace_7");
            Play.WaitFor(() => Play.Shown(Objects + "Obj_Mill01_8"));
            Play.Do("wait 0.1");
            // Right after the mill is built, its upgrade icon shows that the upgrade cannot be
            // paid.
            Assert.Equal("building_not_enough_resources_to_upgrade", Sprite(Objects + "Obj_Mill01_8/UpgradeIcon"));

            Play.WaitFor(() => Play.Shown(Objects + "Res_Food_9"));
            // The mill produces a food pile offset by (60, -40, 0) from its own position.
            Assert.Equal(Play.Find<Transform>(Objects + "Obj_Mill01_8").position + new Vector3(60, -40, 0), Play.Find<Transform>(Objects + "Res_Food_9").position);

            // Adding 3 wood makes the upgrade affordable, and the icon switches.
            Player.I.AddResources(new ResourcesAmount { wood = 3 });
            Assert.Equal("building_enough_resources_to_upgrade", Sprite(Objects + "Obj_Mill01_8/UpgradeIcon"));
            // The upgrade is paid at the click and then replaced by Obj_Mill02_10.
            // GetAvailableAction reports Act_None for the new mill.
            Play.Do("click " + Objects + "Obj_Mill01_8");
            Assert.Equal("10", Play.Text(Hud + "ResourcesPanel/Food"));
            Assert.Equal("0", Play.Text(Hud + "ResourcesPanel/Wood"));
            Play.WaitFor(() => Play.Shown(Objects + "Obj_Mill02_10"));
            Play.Do("wait 0.1");
            Assert.False(Play.Shown(Objects + "Obj_Mill01_8"));
            Assert.Equal(ActionType.Act_None, GameLogicManager.I.GetAvailableAction(Play.Find<BaseObject>(Objects + "Obj_Mill02_10"), true));
        }

        [Fact]
        public void ATargetThatNoPathReachesShowsTheNoWayPanel()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // With no path to the wood, the no-way panel appears, no checkmark is added and
            // nothing is queued. The panel is gone after 2.1 seconds.
            Play.Do("click " + Objects + "Res_Wood_7");
            Assert.True(Play.Shown(ActionPanels + "NoWayPanel"));
            Assert.False(Play.Shown(Objects + "Res_Wood_7/checkmark(Clone)"));
            Assert.True(Play.Idle());
            Play.Do("wait 2.1");
            Assert.False(Play.Shown(ActionPanels + "NoWayPanel"));
        }

        [Fact]
        public void DoingEveryTaskFinishesTheLevelAndItsWindowRestartsOrGoesOn()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            FinishLevelOne();
            // A first finish with three stars pays 30 coins, 10 per star, and opens level 2.
            Assert.Equal(3, Player.I.levelStars[0]);
            Assert.Equal(30, Player.I.CurrentMetaCoins);
            Assert.Equal(2, Player.I.MaxAvailableLevel);
            Play.Do("wait 0.7");
            Assert.Equal("Level complete!", Play.Text(Windows + "FinishPanel/Title"));
            Assert.True(Play.Shown(Windows + "FinishPanel/Star3"));

            // Restart resets level 1: the pile is back, food is 10, the task needs 15 again, and
            // the opening dialogs return.
            Play.Do("click " + Windows + "FinishPanel/Restart", "wait 2");
            Assert.Equal(1, Player.I.CurrentLevel);
            Assert.True(Play.Shown(Objects + "Res_Food_3"));
            Assert.Equal("10", Play.Text(Hud + "ResourcesPanel/Food"));
            Assert.Equal("^c620FGather food^c00DF (15)", Play.Text(Hud + "TasksPanel/Task1/Text"));

            Play.Do("click GUI/Dialogs/King1/OK", "click GUI/Dialogs/Layla/OK", "click GUI/Dialogs/King1/OK",
                "click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
            FinishLevelOne();
            // Continue starts level 2 with its own start panel and objects.
            Play.Do("click " + Windows + "FinishPanel/Continue", "wait 2");
            Assert.Equal(2, Player.I.CurrentLevel);
            Assert.Equal("Level 2", Play.Text(Windows + "StartPanel/Title"));
            Assert.True(Play.Shown(Objects + "Obst_Wood01_5"));
        }

        [Fact]
        public void ContinueIntoALockedLevelGoesToTheMapWherePlayShowsTheLock()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(10);
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK",
                "click " + Objects + "Res_Food_3", "click " + Objects + "Obst_Stone01_4");
            Play.WaitFor(Play.Idle);
            Play.Do("click " + Objects + "Res_Food_5");
            Play.WaitFor(() => Play.Shown(Windows + "FinishPanel"));
            // Continuing from level 10 into level 11 goes to the map through the loader. Play on
            // the map then shows the lock.
            Play.Do("click " + Windows + "FinishPanel/Continue", "wait 2");
            Start.RunUntilLoaded();
            Assert.Equal("MetaMap", Engine.ActiveSceneName);
            Assert.Equal(11, Player.I.CurrentLevel);
            Play.Do("click MetaMap/Panel/PlayButton");
            Assert.True(Play.Shown("MetaMap/Windows/LockMessagePanel"));
        }

        [Fact]
        public void TheQueueHoldsTenActionsBesideTheOneInProgressAndTheWorkerTakesThemInTurn()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // Eleven extra food piles are created at the first pile's position, making 12 in all.
            BaseObject origin = Play.Find<BaseObject>(Objects + "Res_Food_9");
            List<BaseObject> piles = new List<BaseObject> { origin };
            for (int i = 0; i < 11; i++)
            {
                piles.Add(ObjectsManager.I.CreateObject(ObjectType.Res_Food, origin, origin.transform.position));
            }

            // A frame runs between selections so each one is handled before the next.
            foreach (BaseObject pile in piles)
            {
                GameLogicManager.I.SelectObject(pile);
                Engine.Frame();
            }
            // One action runs and 10 wait. The twelfth pile is refused and gets no checkmark.
            Assert.Single(ActionsQueueManager.I.actionsInProgress);
            Assert.Equal(10, ActionsQueueManager.I.actionsQueue.Count);
            Assert.Null(piles[11].transform.Find("checkmark(Clone)"));

            int mostAtOnce = 0;
            Play.WaitFor(() =>
            {
                mostAtOnce = Math.Max(mostAtOnce, ActionsQueueManager.I.actionsInProgress.Count);
                return Play.Idle();
            });
            Assert.Equal(1, mostAtOnce);
            // Eleven piles of 5 are gathered: 10 + 55 = 65. The refused pile is left in place, and
            // the worker is back, so the count reads 1.
            Assert.Equal(10 + 11 * 5, Player.I.ResourcesHave.food);
            Assert.True(piles[11] != null);
            Assert.Equal(1, Player.I.ResourcesHave.worker);
        }

        [Fact]
        public void RefusedClicksTakeNothingAndAQueuedCostIsTakenOnce()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            // Clicks refused for no path or no wood leave food at 10.
            Play.Do("click " + Objects + "Res_Wood_7", "click " + Objects + "Obj_BuildingPlace_8");
            Assert.Equal(10, Player.I.ResourcesHave.food);

            // Clicking the stone twice takes its 5 food only once, and only one clearing is done,
            // giving 3 stone.
            Play.Do("click " + Objects + "Obst_Stone01_6", "click " + Objects + "Obst_Stone01_6");
            Assert.Equal(5, Player.I.ResourcesHave.food);
            Play.WaitFor(Play.Idle);
            Assert.Equal(5, Player.I.ResourcesHave.food);
            Assert.Equal(3, Player.I.ResourcesHave.stone);

            // With no workers left, a pile click shows the builder icon as the missing resource
            // and queues nothing.
            Player.I.ResourcesHave.worker = 0;
            Play.Do("click " + Objects + "Res_Food_3");
            Assert.Equal("ico_head_builder", Sprite(ActionPanels + "NoResourcesPanel1/Icon1"));
            Assert.True(Play.Idle());
        }

        [Fact]
        public void TasksCountWhatTheWorkBringsNotWhatIsInStockAndOnlyWhenItIsDone()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            Play.Do("click " + Objects + "Res_Food_3");
            Play.WaitFor(Play.Idle);
            Play.Do("click " + Objects + "Obst_Stone01_6");
            // Paying for the stone cut the food stock to 5, but the food task still counts the 5
            // gathered. The stone's counter stays 0 until it is cleared.
            Assert.Equal(new[] { 5, 0, 0, 0 }, TaskManager.I.taskHaveAmount);

            Play.WaitFor(Play.Idle);
            // The stone's counter rises by one once clearing ends. The food task still needs 10,
            // and no finish window appears.
            Assert.Equal(new[] { 5, 1, 0, 0 }, TaskManager.I.taskHaveAmount);
            Assert.Equal("^c620FGather food^c00DF (10)", Play.Text(Hud + "TasksPanel/Task1/Text"));
            Assert.False(Play.Shown(Hud + "TasksPanel/Task2"));
            Assert.False(Play.Shown(Windows + "FinishPanel"));
        }

        [Fact]
        public void AReplayPaysOnlyTheCoinsOfNewStarsAndNeverLowersTheRecord()
        {
            Play.NewPlayer("Ann");
            // With one star already on record and 5 coins, a three-star finish pays only for the
            // two new stars: 5 + 20 = 25.
            Player.I.levelStars[0] = 1;
            Player.I.CurrentMetaCoins = 5;
            StartLevelOne();
            FinishLevelOne();
            Assert.Equal(3, Player.I.levelStars[0]);
            Assert.Equal(25, Player.I.CurrentMetaCoins);

            StartLevelOne();
            // The next run is forced to two stars. The record stays 3, no coins are paid, and the
            // finish window shows two stars.
            Player.I.currStarsAmount = 2;
            FinishLevelOne();
            Play.Do("wait 0.7");
            Assert.Equal(3, Player.I.levelStars[0]);
            Assert.Equal(25, Player.I.CurrentMetaCoins);
            Assert.True(Play.Shown(Windows + "FinishPanel/Star2"));
            Assert.False(Play.Shown(Windows + "FinishPanel/Star3"));
        }
    }
}
