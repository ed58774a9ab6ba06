/*
 * Drives the game through the Play helper to check its special map objects: each test creates a
 * fresh player, starts a level, sends scripted commands (click, hover, leave, wait), then checks
 * sprite names, panel texts, HUD resource counts and TaskManager counters. Several tests skip the
 * worker by calling ObjectsManager.I.HandleWorkFinished with GameLogicManager's available action.
 * State lives in singletons (Play, Player.I, ObjectsManager.I, TaskManager.I), so each test begins
 * with Play.NewPlayer, and object lookups come after the level has started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SpecialObjectsTests
    {
        /// <summary>
        /// Path prefixes, joined with an object name to address scene objects, for example Objects
        /// + "Obj_Farm01_3".
        /// </summary>
        const string Objects = "Objects/";
        const string Windows = "GUI/Windows/";
        const string Resources = "GUI/HUD/ResourcesPanel/";
        const string InfoPanels = "Managers/InfoPanels/Panels/";
        const string ActionPanels = "Managers/ActionPanels/Panels/";
        /// <summary>
        /// The first worker of the first house; LongestStep follows this worker.
        /// </summary>
        const string WorkerPath = Objects + "Obj_House01_1/Worker1";

        /// <summary>
        /// Starts the level as a new player and dismisses the start panel and message with their OK
        /// buttons, so clicks on map objects reach the map.
        /// </summary>
        static void StartLevel(int level)
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(level);
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        /// <summary>
        /// Clicks the object, asserts the click put the game out of idle, waits until idle again,
        /// then waits 0.1 more. A click the game refuses fails at the first assertion, not in the
        /// later checks.
        /// </summary>
        static void Work(string name)
        {
            Play.Do("click " + Objects + name);
            Assert.False(Play.Idle());
            WaitFor(Play.Idle);
            Play.Do("wait 0.1");
        }

        static string Sprite(string path)
        {
            return Play.Find<tk2dBaseSprite>(path).CurrentSprite.name;
        }

        /// <summary>
        /// Counter of the task at this index; tests use it to see when a piece of work counts
        /// toward a task.
        /// </summary>
        static int Task(int index)
        {
            return TaskManager.I.taskHaveAmount[index];
        }

        static T Object<T>(string name) where T : Component
        {
            return Play.Find<T>(Objects + name);
        }

        /// <summary>
        /// Every wait in this class uses the same limit of 90 in Play.WaitFor.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            Play.WaitFor(done, 90);
        }

        [Fact]
        public void EachObjectShowsItsSpriteAndItsOwnInfoPanel()
        {
            // Level 3 opens with the farm destroyed and the altar broken.
            StartLevel(3);
            Assert.Equal("farm_strawberry_destroyed", Sprite(Objects + "Obj_Farm01_3"));
            Assert.Equal("altar_broken", Sprite(Objects + "Obj_Altar_4"));

            // The 0.6 wait comes before each read of the info panel after a hover.
            Play.Do("hover " + Objects + "Obj_Farm01_3", "wait 0.6");
            Assert.Equal("Strawberry farm", Play.Text(InfoPanels + "InfoPanel2/Title"));
            Assert.Equal("Build:", Play.Text(InfoPanels + "InfoPanel2/Need"));
            Assert.Equal("resurses_wood_1", Sprite(InfoPanels + "InfoPanel2/NeedGroup/Icon2"));
            Assert.Equal("5", Play.Text(InfoPanels + "InfoPanel2/NeedGroup/Value2"));
            Assert.Equal("resurses_food_1", Sprite(InfoPanels + "InfoPanel2/GiveGroup/Icon"));

            // The farm is left before the castle is hovered, so InfoPanel3 shows the castle, whose
            // title is empty.
            Play.Do("leave " + Objects + "Obj_Farm01_3", "hover " + Objects + "Obj_Castle_7", "wait 0.6");
            Assert.Equal("", Play.Text(InfoPanels + "InfoPanel3/Title"));
            Assert.Equal("resurses_cristall_1", Sprite(InfoPanels + "InfoPanel3/GiveGroup/Icon"));

            Play.Do("leave " + Objects + "Obj_Castle_7", "hover " + Objects + "Obj_Hall_2", "wait 0.6");
            // The town hall uses its own child InfoPanel rather than a shared panel, and that
            // panel hides again after leave.
            Assert.False(Play.Shown(InfoPanels + "InfoPanel3"));
            Assert.Equal("Town hall", Play.Text(Objects + "Obj_Hall_2/InfoPanel/Title"));
            Play.Do("leave " + Objects + "Obj_Hall_2", "wait 0.1");
            Assert.False(Play.Shown(Objects + "Obj_Hall_2/InfoPanel"));
        }

        [Fact]
        public void StagedObstaclesChangeAsDeInitSaysUntilTheirLastStage()
        {
            StartLevel(4);
            // The expected sprite after each finished work, in order; the array length is the
            // number of stages, so Obst_Bridge03_5 takes three finished works.
            var stages = new Dictionary<string, string[]>
            {
                { "Obst_Bridge01_3", new[] { "obst_bridge01_left" } },
                { "Obst_Bridge02_4", new[] { "obst_bridge02_01_right_broken", "obst_bridge02_01_right" } },
                { "Obst_Bridge03_5", new[] { "obst_bridge03_01_left_broken", "obst_bridge03_02_left_broken", "obst_bridge03_02_left" } },
                { "Obst_Swamp01_6", new[] { "obst_swamp01_bridge" } },
                { "Obst_Pit01_7", new[] { "obst_pit01_engulf" } },
                { "Obst_Liana_8", new[] { "obst_liana_right_broken" } },
                { "Obst_Paint_9", new[] { "obst_paint_remove", "obst_paint_all" } },
                { "Obst_Totem_10", new[] { "obst_totem_remove" } },
                { "Obst_Table_11", new[] { "obst_table_final" } },
                { "Obst_Repeater_12", new[] { "obst_repeater_2", "obst_repeater_3", "obst_repeater_4" } },
                { "Obst_Bbq_13", new[] { "obst_bbq2" } },
                { "Obst_Signalfire_14", new[] { "obst_signalfire" } },
                { "Obj_FishNet_15", new[] { "fish_net" } },
                { "Obj_PortalStone_16", new[] { "portal_no_activ" } },
                { "Obj_windmill_broken_17", new[] { "windmill" } },
                { "Obj_old_mine_broken_18", new[] { "old_mine" } },
                { "Obj_tavern_broken_19", new[] { "tavern" } },
                { "Obst_Castle_21", new[] { "obst_castle_2", "obst_castle_3" } },
                { "Obst_Bonfire_22", new[] { "obst_bonfire" } },
            };
            // HandleWorkFinished is called directly, so no worker walks and each stage finishes at
            // once.
            foreach (var obstacle in stages)
            {
                BaseMapObject obj = Object<BaseMapObject>(obstacle.Key);
                for (int stage = 0; stage < obstacle.Value.Length; stage++)
                {
                    // The collider must stay enabled before every stage, the last one included,
                    // and is off only once the final stage has finished.
                    Assert.True(obj.GetComponent<Collider>().enabled, obstacle.Key);
                    ObjectsManager.I.HandleWorkFinished(obj, GameLogicManager.I.GetAvailableAction(obj, true));
                    Assert.Equal(obstacle.Value[stage], obj.spriteObject.CurrentSprite.name);
                }
                Assert.False(obj.GetComponent<Collider>().enabled, obstacle.Key);
            }
            // After its last stage the barbecue's work animator stays in Burn.
            Assert.Equal("Burn", Object<Animator>("Obst_Bbq_13/WorkAnimator").currentStateName);

            // The water column has one stage; after it the object is hidden instead of taking a
            // new sprite.
            Assert.Equal("water_column_1_destroyed", Sprite(Objects + "Obj_WaterColumn_20"));
            BaseMapObject column = Object<BaseMapObject>("Obj_WaterColumn_20");
            ObjectsManager.I.HandleWorkFinished(column, GameLogicManager.I.GetAvailableAction(column, true));
            Play.Do("wait 0.1");
            Assert.False(Play.Shown(Objects + "Obj_WaterColumn_20"));
            // No exception was recorded by the engine during any of these stages.
            Assert.Equal(0, Engine.ExceptionCount);
        }

        [Fact]
        public void EachStageOfAWorkPaysButTheTaskCountsOnlyWhenTheObstacleIsCleared()
        {
            StartLevel(4);
            // Stone goes from 23 after the first stage to 29 after the third, so each stage pays,
            // but Task(3) stays 0 until the obstacle is cleared.
            Work("Obst_Repeater_12");
            Assert.Equal("23", Play.Text(Resources + "Stone"));
            Assert.Equal(0, Task(3));
            Work("Obst_Repeater_12");
            Assert.Equal(0, Task(3));
            Work("Obst_Repeater_12");
            Assert.Equal("29", Play.Text(Resources + "Stone"));
            Assert.Equal("45", Play.Text(Resources + "Food"));
            Assert.Equal(1, Task(3));
            // Play.Do returns its report, and a cleared obstacle reports that it does not respond
            // to a click.
            Assert.Equal(Objects + "Obst_Repeater_12 does not respond", Play.Do("click " + Objects + "Obst_Repeater_12").Trim());
        }

        [Fact]
        public void ARebuiltFarmProducesFoodOnItsOwn()
        {
            StartLevel(3);
            // Rebuilding hides the destroyed farm, shows Obj_Farm01_18 in its place and counts
            // toward Task(0).
            Work("Obj_Farm01_3");
            Assert.False(Play.Shown(Objects + "Obj_Farm01_3"));
            Assert.Equal("farm_strawberry", Sprite(Objects + "Obj_Farm01_18"));
            Assert.Equal(1, Task(0));
            Assert.Equal("25", Play.Text(Resources + "Wood"));

            Farm farm = Object<Farm>("Obj_Farm01_18");
            // Waits for the first food resource to appear and expects it at the farm's position
            // plus its spawnPoint.
            WaitFor(() => ObjectsManager.I.objectsList.Any(a => a.ObjectType == ObjectType.Res_Food));
            BaseObject food = ObjectsManager.I.objectsList.First(a => a.ObjectType == ObjectType.Res_Food);
            Assert.Equal(farm.transform.position + farm.spawnPoint, food.transform.position);
            // Collecting it brings Food to 45.
            Work(food.name);
            Assert.Equal("45", Play.Text(Resources + "Food"));
        }

        [Fact]
        public void ARestoredAltarProducesWhatItsConfigurationSaysAndPaysTheAltarReward()
        {
            StartLevel(3);
            Work("Obj_Altar_4");
            Assert.Equal("altar_normal", Sprite(Objects + "Obj_Altar_4"));
            Assert.Equal(1, Task(1));
            // A restored altar no longer responds to clicks.
            Assert.Equal(Objects + "Obj_Altar_4 does not respond", Play.Do("click " + Objects + "Obj_Altar_4").Trim());

            Altar altar = Object<Altar>("Obj_Altar_4");
            // Finds the first resource whose creator is the altar.
            Func<BaseObject> product = () => ObjectsManager.I.objectsList.FirstOrDefault(a => a.IsResource && (a as Obstacle).creator == ObjectType.Obj_Altar);
            // Nothing exists after 11.5 waited and something does after 15.5, which bounds when
            // the altar first produces.
            Play.Do("wait 11.5");
            Assert.Null(product());
            Play.Do("wait 4");
            Obstacle made = product() as Obstacle;
            // The product appears 15 units above the altar and is one of the four resource types.
            Assert.Equal(altar.transform.position + new Vector3(0, 15, 0), made.transform.position);
            Assert.Contains(made.ObjectType, new[] { ObjectType.Res_Food, ObjectType.Res_Wood, ObjectType.Res_Stone, ObjectType.Res_Gem });

            // A copy taken before collection, so the gain can be compared after Work.
            ResourcesAmount before = new ResourcesAmount(Player.I.ResourcesHave);
            ResourcesAmount reward = ObjectsDataManager.I.GetAltarReward(made.ObjectType);
            Play.Do("hover " + Objects + made.name, "wait 0.6");
            // The reward is indexed by the offset of the type from Res_Food; a Res_Food product
            // reads reward[0]. The hover panel must show that same amount.
            Assert.Equal(reward[(int)made.ObjectType - (int)ObjectType.Res_Food].ToString(), Play.Text(InfoPanels + "InfoPanel1/GiveGroup/Value"));
            Play.Do("leave " + Objects + made.name);
            Work(made.name);
            int index = (int)made.ObjectType - (int)ObjectType.Res_Food;
            Assert.True(reward[index] > 0);
            // Collecting adds exactly the altar reward, and that reward is positive.
            Assert.Equal(before[index] + reward[index], Player.I.ResourcesHave[index]);
        }
        /// <summary>
        /// Largest distance the worker moves between two successive checks of the condition until
        /// it holds; the first check compares with the position before waiting. A step above 400
        /// marks a jump between the two ends of a passage.
        /// </summary>
        static float LongestStep(Func<bool> done)
        {
            Worker worker = Play.Find<Worker>(WorkerPath);
            Vector3 last = worker.transform.position;
            float longest = 0;
            WaitFor(() =>
            {
                longest = Mathf.Max(longest, Vector3.Distance(last, worker.transform.position));
                last = worker.transform.position;
                return done();
            });
            return longest;
        }

        [Fact]
        public void AWorkerGoesInAtOneEndOfAnActivePortalPairOrARestoredCablewayAndComesOutAtTheOther()
        {
            StartLevel(5);
            // At first the gem cannot be reached, which shows NoWayPanel.
            Play.Do("click " + Objects + "Res_Gem_5");
            Assert.True(Play.Shown(ActionPanels + "NoWayPanel"));

            // Working one portal turns both portals blue and counts toward Task(0); restoring one
            // cableway end changes the sprite of the other end.
            Work("Obj_Portal_3");
            Assert.Equal("portal_blue", Sprite(Objects + "Obj_Portal_3"));
            Assert.Equal("portal_blue", Sprite(Objects + "Obj_Portal_4"));
            Assert.Equal(1, Task(0));
            Work("Obj_Cableway_6");
            Assert.Equal("cableway", Sprite(Objects + "Obj_Cableway_7"));

            Play.Do("click " + Objects + "Res_Gem_5");
            // The gem, then the stone, are collected only with a jump longer than 400, after which
            // Task(2) is 2 and Task(3) is 5.
            Assert.True(LongestStep(() => !Play.Shown(Objects + "Res_Gem_5")) > 400);
            Assert.Equal(2, Task(2));
            Play.Do("click " + Objects + "Res_Stone_8");
            Assert.True(LongestStep(() => !Play.Shown(Objects + "Res_Stone_8")) > 400);
            Assert.Equal(5, Task(3));
        }

        [Fact]
        public void AFernStopsAWorkerOnItsWayUntilAFiremanOpensIt()
        {
            StartLevel(5);
            Obstacle fern = Object<Obstacle>("Obst_Fern01_12");
            Worker worker = Object<House>("Obj_House01_1").workers[0];
            Play.Do("click " + Objects + "Obst_Fern01_12");
            // The worker sent to the fern goes idle and stays still for 0.5, more than 100 units
            // from the fern's path point on the workers' layer.
            WaitFor(() => worker.animator.currentStateName == "idle");
            Vector3 waiting = worker.transform.position;
            Play.Do("wait 0.5");
            Assert.Equal(waiting, worker.transform.position);
            Assert.False(fern.IsOpened);
            Assert.True(Vector3.Distance(waiting, fern.ObjectPathPoint.PointPosition + BaseMoveableObject.WorkersLayer) > 100);

            // The test does not click again: it waits until the fern is opened, then expects the
            // PathBlocker hidden, the worker moving and in the end the fern gone.
            WaitFor(() => fern.IsOpened);
            Assert.False(Play.Find<MeshRenderer>(Objects + "Obst_Fern01_12/PathBlocker").enabled);
            Play.Do("wait 0.5");
            Assert.NotEqual(waiting, worker.transform.position);
            WaitFor(() => !Play.Shown(Objects + "Obst_Fern01_12"));
        }

        [Fact]
        public void EachWorkOnTheEnemyBaseCostsItAStageByTheCatapult()
        {
            StartLevel(5);
            // The enemy base cannot be reached until the catapult has been worked.
            Play.Do("click " + Objects + "Obst_Enemybase03_10");
            Assert.True(Play.Shown(ActionPanels + "NoWayPanel"));
            Work("Obst_Catapult_9");

            // Three works lower the base one stage each: after the first the sprite is
            // obst_enemybase02 and Stone is 23; Task(1) is still 0 after the second; after the
            // third the base is destroyed, Task(1) is 1 and Stone is 29.
            Work("Obst_Enemybase03_10");
            Assert.Equal("obst_enemybase02", Sprite(Objects + "Obst_Enemybase03_10"));
            Assert.Equal("23", Play.Text(Resources + "Stone"));
            Work("Obst_Enemybase03_10");
            Assert.Equal(0, Task(1));
            Work("Obst_Enemybase03_10");
            Assert.Equal("obst_enemybase_destr", Sprite(Objects + "Obst_Enemybase03_10"));
            Assert.Equal(1, Task(1));
            Assert.Equal("29", Play.Text(Resources + "Stone"));
        }

        [Fact]
        public void BeesGuardTheBeehivesUntilTheyAreDriven()
        {
            StartLevel(3);
            // The beehives cannot be reached while the bees are there.
            Play.Do("click " + Objects + "Obj_Behives_17");
            Assert.True(Play.Shown(ActionPanels + "NoWayPanel"));

            Animator scarab = Object<Animator>("Obst_Bees_16/Scarab1");
            // Driving the bees puts the scarab into Defeat, and one wait of 1 later it is
            // inactive.
            Work("Obst_Bees_16");
            Assert.Equal("Defeat", scarab.currentStateName);
            Play.Do("wait 1");
            Assert.False(scarab.gameObject.activeSelf);

            // The hives can then be worked: the pillar plays Fixing and Food reaches 40.
            Work("Obj_Behives_17");
            Assert.Equal("Fixing", Object<Animator>("Obj_Behives_17/Pillar1").currentStateName);
            Assert.Equal("40", Play.Text(Resources + "Food"));
        }

        [Fact]
        public void AWorkAnimationEndsTheWorkWhenItFinishes()
        {
            StartLevel(3);
            BaseMapObject stones = Object<BaseMapObject>("Obj_Stoneheadge_10");
            Play.Do("click " + Objects + "Obj_Stoneheadge_10");
            // Counts the checks where the object's uiItem is disabled while the work runs; between
            // 3 and 10 such checks are expected before the game is idle.
            int working = 0;
            WaitFor(() =>
            {
                working += stones.uiItem.enabled ? 0 : 1;
                return Play.Idle();
            });
            Assert.InRange(working, 3, 10);
            Assert.Equal("stoneheadge", stones.spriteObject.CurrentSprite.name);

            Work("Obj_Statue_9");
            // The statue's work animator stays in Build, and the work counts toward Task(3).
            Assert.Equal("Build", Object<Animator>("Obj_Statue_9/WorkAnimator").currentStateName);
            Assert.Equal(1, Task(3));
        }

        [Fact]
        public void TheSightsLevelIsReachedFromTheMapAndFinishedByItsRestorations()
        {
            Play.NewPlayer("Ann");
            // Both values are set on the new player before the menu is used; the level is then
            // chosen from the meta map instead of StartLevel.
            Player.I.MaxAvailableLevel = 3;
            Player.I.comicsShowed[0] = 1;
            Play.Do("click MainMenu/BottomPanel/PlayButton", "wait 5", "click MetaMap/Levels/Level3", "click MetaMap/Panel/PlayButton", "wait 10");
            Assert.Equal("Level 3", Play.Text(Windows + "StartPanel/Title"));
            Play.Do("click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");

            // Before it is restored, the castle's panel reads Need:.
            Play.Do("hover " + Objects + "Obj_Castle_7", "wait 0.6");
            Assert.Equal("Need:", Play.Text(InfoPanels + "InfoPanel3/Need"));
            Play.Do("leave " + Objects + "Obj_Castle_7");
            // Farm, altar and castle are restored in this order, and the finish panel stays hidden
            // until the statue is clicked.
            foreach (string name in new[] { "Obj_Farm01_3", "Obj_Altar_4", "Obj_Castle_7" })
            {
                Work(name);
            }
            Assert.Equal("castle", Sprite(Objects + "Obj_Castle_7"));
            Assert.False(Play.Shown(Windows + "FinishPanel"));
            Play.Do("click " + Objects + "Obj_Statue_9");
            WaitFor(() => Play.Shown(Windows + "FinishPanel"));
            // levelStars is zero-based, so index 2 holds the three stars of level 3, and level 4
            // becomes available.
            Assert.Equal(3, Player.I.levelStars[2]);
            Assert.Equal(4, Player.I.MaxAvailableLevel);
        }
    }
}
