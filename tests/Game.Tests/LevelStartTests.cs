/*
 * Checks how level one begins and what it loads. It covers the three-line dialog, the start panel
 * and start message holding game time at 0, then the HUD. It also checks that map objects,
 * environment and panels match the level file, that hard mode's timer takes stars away, that paths
 * are shortest and blocked by obstacles, that path highlighting works, and that the loader scene
 * builds the level background. Play.Show returns the scene tree as text, one "name [prefab]" per
 * line indented by two spaces per depth.
 */
using System.Linq;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelStartTests
    {
        const string Dialogs = "GUI/Dialogs/";
        const string Windows = "GUI/Windows/";
        const string Hud = "GUI/HUD/";

        /// <summary>
        /// The dialog runs King1, Layla, King1 again, and only then come the start windows.
        /// </summary>
        static void StartLevelOne()
        {
            Play.StartLevel(1);
            Play.Do("click " + Dialogs + "King1/OK", "click " + Dialogs + "Layla/OK", "click " + Dialogs + "King1/OK",
                "click " + Windows + "StartPanel/OK", "click " + Windows + "StartMessage/OK");
        }

        [Fact]
        public void TheDialogThenTheStartWindowsLeadIntoGameTime()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(1);
            Assert.Equal("Game_temp", Engine.ActiveSceneName);
            Assert.Equal("Welcome to the valley! The storm has left my people without homes.", Play.Text(Dialogs + "King1/Text"));
            Play.Do("click " + Dialogs + "King1/OK");
            Assert.Equal("Do not worry, Your Majesty. My workers will gather food and clear the roads.", Play.Text(Dialogs + "Layla/Text"));
            // While Layla speaks the King1 dialog is hidden; its third line reuses the King1
            // dialog.
            Assert.False(Play.Shown(Dialogs + "King1"));
            Play.Do("click " + Dialogs + "Layla/OK");
            Assert.Equal("Then hurry! The winter will not wait.", Play.Text(Dialogs + "King1/Text"));
            Assert.False(Play.Shown(Windows + "StartPanel"));

            Play.Do("click " + Dialogs + "King1/OK");
            Assert.Equal("Level 1", Play.Text(Windows + "StartPanel/Title"));
            Assert.Equal("Wild Steppe", Play.Text(Windows + "StartPanel/Land"));
            Assert.Equal("sp_world01", Play.Find<tk2dBaseSprite>(Windows + "StartPanel/Picture").CurrentSprite.name);
            Assert.Equal("^c620FGather food^c00DF (15)", Play.Text(Windows + "StartPanel/Task1/Text"));
            Assert.Equal("^c620FBuild a sawmill^c00DF (1)", Play.Text(Windows + "StartPanel/Task3/Text"));
            // Level one has fewer than four tasks, so the Task4 slot stays hidden on the panel and
            // on the HUD.
            Assert.False(Play.Shown(Windows + "StartPanel/Task4"));

            Play.Do("click " + Windows + "StartPanel/OK");
            Assert.True(Play.Shown(Windows + "StartMessage"));
            Assert.True(Play.Shown("GUI/Mission/MissionPanel"));
            // Game time stays at 0 while StartMessage and the mission panel are up, and it starts
            // only when StartMessage is dismissed.
            Assert.Equal(0f, AppTimer.I.gameTimeScale);

            Play.Do("click " + Windows + "StartMessage/OK");
            Assert.Equal(1f, AppTimer.I.gameTimeScale);
            Assert.False(Play.Shown(Windows + "StartMessage"));
            Assert.False(Play.Shown("GUI/Mission/MissionPanel"));
            Assert.True(Play.Shown(Hud + "BoostsPanel"));
            Assert.True(Play.Shown(Hud + "TasksPanel/Task3"));
            Assert.False(Play.Shown(Hud + "TasksPanel/Task4"));
            // The U key toggles the whole HUD, and showing it again plays the bottom panel's show
            // clip.
            Play.Do("key U");
            Assert.False(Play.Shown("GUI/HUD"));
            Play.Do("key U");
            Assert.True(Play.Shown("GUI/HUD"));
            Assert.Equal("bottom_panel_show", Play.Find<Animation>(Hud + "BottomPanel").playedClipName);
        }

        [Fact]
        public void TheMapAndThePanelsShowTheLevelFile()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(1);
            string objects = Play.Show("Objects");
            foreach (string line in new[] { "Obj_Hall_1 [hall]", "Obj_House01_2 [house01]", "Res_Food_3 [res_food]", "Res_Wood_5 [res_wood]", "Obst_Stone01_6 [obst_stone01]", "Obj_BuildingPlace_8 [building_place01]" })
            {
                // The newline on each side, with two spaces of indent, makes each entry match a
                // whole line one level under Objects.
                Assert.Contains("\n  " + line + "\n", objects);
            }
            Assert.Equal(new Vector3(200, -200, 0), Play.Find<Transform>("Objects/Res_Food_4").position);
            Assert.Equal("symbol_wood_1", Play.Find<tk2dBaseSprite>("Objects/Obj_BuildingPlace_8/Icon").CurrentSprite.name);
            Assert.Contains("  tree_1_1 [tree_1]", Play.Show("Environment"));

            // The resource panel shows the starting 10 food and 0 wood.
            Assert.Equal("10", Play.Text(Hud + "ResourcesPanel/Food"));
            Assert.Equal("0", Play.Text(Hud + "ResourcesPanel/Wood"));
            Assert.Equal("^c620FGather food^c00DF (15)", Play.Text(Hud + "TasksPanel/Task1/Text"));
            Assert.Equal("^c620FClear the stones^c00DF (1)", Play.Text(Hud + "TasksPanel/Task2/Text"));
        }

        [Fact]
        public void InHardModeTheTimerTakesAStarAfterTheFirstTime()
        {
            Play.NewPlayer("Ann");
            Player.I.HigthComplexity = true;
            StartLevelOne();
            // After 89 seconds all three stars remain, and by 92 seconds one is gone, so the first
            // star is lost between those times.
            Play.Do("wait 89");
            Assert.Equal(3, Player.I.currStarsAmount);
            Assert.True(Play.Shown(Hud + "TimerPanel/Star1"));
            Play.Do("wait 3");
            Assert.Equal(2, Player.I.currStarsAmount);
            Assert.False(Play.Shown(Hud + "TimerPanel/Star1"));
            Assert.True(Play.Shown(Hud + "TimerPanel/Star2"));

            Transform timer = Play.Find<Transform>(Hud + "TimerPanel");
            Vector3 shown = timer.localPosition;
            // The show and hide positions are set around the timer's current place, and the
            // asserts right after Hide and Show expect the timer already at the new height.
            GameGUIManager.I.useTweens = true;
            GameGUIManager.I.topPanels_show = shown.y;
            GameGUIManager.I.topPanels_hide = shown.y + 100;
            GameGUIManager.I.Hide();
            Assert.Equal(shown.y + 100, timer.localPosition.y);
            GameGUIManager.I.Show();
            Assert.Equal(shown, timer.localPosition);

            Player.I.HigthComplexity = false;
            // Outside hard mode the timer panel is hidden as soon as the level loads.
            Play.StartLevel(1);
            Assert.False(Play.Shown(Hud + "TimerPanel"));
        }

        [Fact]
        public void TheShippedLevelsLoadEveryObjectOnItsPathPoint()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(1);
            LDLevel data = LevelDataManager.I.LevelData;
            // Each object from the level file must exist exactly once, with its type, position and
            // path point, and must be listed in that point's objects.
            Assert.Equal(data.objects.Count, ObjectsManager.I.objectsList.Count);
            foreach (LDObject expected in data.objects)
            {
                BaseObject obj = ObjectsManager.I.objectsList.Single(a => a.ObjectID == expected.id);
                Assert.Equal((ObjectType)expected.type, obj.ObjectType);
                Assert.Equal(new Vector3(expected.pos_x, expected.pos_y, 0), obj.transform.position);
                Assert.Equal(expected.object_pointId, obj.ObjectPathPoint.PointID);
                Assert.Contains(obj, obj.ObjectPathPoint.PointObjects);
            }
            Assert.Equal(data.env_objects.Count, EnvironmentManager.I.transform.childCount);
            // Only the first entries of taskType are compared, as many as the level has tasks.
            Assert.Equal(data.level_tasks.Select(a => (TaskType)a.task_type), TaskManager.I.taskType.Take(data.level_tasks.Count));
            Assert.Equal(data.end_condition.end_condition_amount03, TaskManager.I.endCodtitionAmount03);
            Assert.Equal(data.start_condition.food, Player.I.ResourcesHave.food);
            // Level one starts with the file's food and one worker.
            Assert.Equal(1, Player.I.ResourcesHave.worker);
        }

        [Fact]
        public void PathsAreShortestAndObstaclesBlockThem()
        {
            Play.NewPlayer("Ann");
            Play.StartLevel(1);
            PathGraph graph = PathGraph.I;
            PathPoint house = graph.GetPoint(2);

            PathInfo toHall = graph.CalculatePath(house, graph.GetPoint(1));
            Assert.Equal(new[] { 2, 3, 10, 1 }, toHall.Select(a => a.PointID));
            // The length is the distance from point 2 to point 3 plus the 250 and 200 of the other
            // two legs, to two decimals.
            Assert.Equal(Vector3.Distance(house.PointPosition, graph.GetPoint(3).PointPosition) + 250f + 200f, toHall.length, 2);
            Assert.False(toHall.ContainsObstacle);

            PathInfo behindStone = graph.CalculatePath(house, graph.GetPoint(8));
            // The stone blocks the way to point 8, so without obstacles allowed the path is empty
            // and its length is PNT_NO_WAY.
            Assert.Empty(behindStone);
            Assert.True(Mathf.Approximately(PathPointToFind.PNT_NO_WAY, behindStone.length));

            // The true argument lets the path cross obstacles, and the result is marked as
            // containing one.
            PathInfo throughStone = graph.CalculatePath(house, graph.GetPoint(8), true);
            Assert.Equal(new[] { 2, 3, 10, 7, 8 }, throughStone.Select(a => a.PointID));
            Assert.True(throughStone.ContainsObstacle);

            BaseObject target = null;
            PathInfo found = null;
            // From the house point no building place is reachable, so the search fails and leaves
            // target null.
            Assert.False(EnemyUnit.FindTargetObject(house, ObjectType.Obj_BuildingPlace, ref target, ref found));
            Assert.Null(target);
        }

        [Fact]
        public void HighlightingSeveralPathsMarksEveryPathAndBlinksEachObstacle()
        {
            Play.NewPlayer("Ann");
            StartLevelOne();
            PathGraph graph = PathGraph.I;
            PathInfo throughStone = graph.CalculatePath(graph.GetPoint(2), graph.GetPoint(8), true);
            PathInfo throughFood = graph.CalculatePath(graph.GetPoint(2), graph.GetPoint(9), true);
            Transform points = PathesHighlighter.I.transform;
            // The shown count is the number of active marker children under the highlighter.
            System.Func<int> shown = () => Enumerable.Range(0, points.childCount).Count(i => points.GetChild(i).gameObject.activeSelf);
            PathesHighlighter.I.HighlightPathes(new System.Collections.Generic.List<PathInfo> { throughStone });
            int stonePoints = shown();
            PathesHighlighter.I.HighlightPathes(new System.Collections.Generic.List<PathInfo> { throughFood });
            int foodPoints = shown();

            tk2dBaseSprite stone = Play.Find<tk2dBaseSprite>("Objects/Obst_Stone01_6");
            Color stoneColor = stone.color;
            PathesHighlighter.I.HighlightPathes(new System.Collections.Generic.List<PathInfo> { throughStone, throughFood });
            // The two paths share points, yet highlighting both shows as many markers as the two
            // separately, so each path gets its own markers.
            Assert.Equal(stonePoints + foodPoints, shown());
            Play.Do("wait 0.2");
            // Within 0.2 seconds the stone on the path blinks away from its color, and three
            // seconds later every marker is gone and the color is back.
            Assert.NotEqual(stoneColor, stone.color);
            Play.Do("wait 3");
            Assert.Equal(0, shown());
            Assert.Equal(stoneColor, stone.color);
        }

        [Fact]
        public void TheLoaderPlacesTheLevelBackgroundBeforeTheLevel()
        {
            Play.NewPlayer("Ann");
            // The loader reads CurrentLevel and NextScene, so both are set before Loader is
            // loaded.
            Player.I.CurrentLevel = 1;
            Player.I.NextScene = "Game_temp";
            Application.LoadLevel("Loader");
            Play.Do("wait 1.5");
            // After 1.5 seconds the game is still in Loader, and it has already placed level one's
            // environment, made the background render texture and rendered its camera once.
            Assert.Equal("Loader", Engine.ActiveSceneName);
            Assert.Contains("  pine_2 [pine]", Play.Show("Environment"));
            Assert.NotNull(BackgroundRenderTexture.I.backRTexture);
            Assert.Equal(1, BackTextureManager.I.backTextureCamera.renderCount);
        }
    }
}
