/*
 * Awards achievements in response to game events and queues them for display. DoAwake subscribes
 * handlers to events on the player and on several scene managers, but only when trophies are
 * enabled in project settings; DoDestroy removes the same handlers. The task-completion handler
 * counts fully starred levels and checks how far the player has got, then calls EarnAchievement
 * for each threshold reached. EarnAchievement marks the player's slot for that type, queues it for
 * the panel, re-checks the overall trophy and saves. Update shows queued achievements one at a
 * time while the panel is idle.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class AchievementManager : wqLocalSingletonBehaviour<AchievementManager>
    {
        /// <summary>
        /// Static table pairing fifteen achievement types with string identifiers, shared by every
        /// instance of the class.
        /// </summary>
        public static Dictionary<AchievementType, string> _steamAchievmentNames = new Dictionary<AchievementType, string>
        {
            { AchievementType.MAX, "God_Ra" },
            { AchievementType.Expert1, "Motivation_module" },
            { AchievementType.Expert2, "Builder" },
            { AchievementType.Expert3, "Connoisseur_of_Antiques" },
            { AchievementType.Expert4, "Candidate" },
            { AchievementType.Expert5, "Professor" },
            { AchievementType.WildSteppe, "Genius" },
            { AchievementType.QuietPlains , "On_guard_of_time" },
            { AchievementType.HolyMountains, "Arch_enemy" },
            { AchievementType.Artifact1, "Back_to_the_past" },
            { AchievementType.Artifact2, "Do_not_step_on_the_sand" },
            { AchievementType.Artifact3, "Man_of_the_century_XXV" },
            { AchievementType.HouseOfEngineers, "Filcher" },
            { AchievementType.HouseOfExplorers, "Turboengines" },
            { AchievementType.HouseOfRoadsMaster, "Time_patrol" }
        };

        public GameAchievementPanel panel;
        /// <summary>
        /// Achievements waiting to be shown, in the order they were earned; Update takes them from
        /// the front.
        /// </summary>
        private List<AchievementType> showList = new List<AchievementType>();
        [HideInInspector]
        public List<AchievementType> earnedList = new List<AchievementType>();

        /// <summary>
        /// Loop counters kept as fields: j is used by CheckAllTrophieEarned, n by
        /// Handleevent_tasksCompleted and i by Handleevent_taskChanged.
        /// </summary>
        private int i;
        private int j;
        private int n;

        /// <summary>
        /// counter holds the number of fully starred levels from the latest task completion;
        /// earnedCount holds the number of set achievement slots.
        /// </summary>
        private int counter;
        private int earnedCount;

        public override void DoAwake()
        {
            // Handlers are attached only under this flag, and DoDestroy detaches under the same
            // flag, so the two stay paired while the setting does not change.
            if (wqGlobalSingletonBehaviour<ProjectSettings>.I.isTrophiesEnabled)
            {
                Player.I.event_resourcesAmountChanged += Handleevent_resourcesAmountChanged;
                wqLocalSingletonBehaviour<GameLogicManager>.I.event_afterObjectCreated += Handleevent_afterObjectCreated;
                wqLocalSingletonBehaviour<GameLogicManager>.I.event_beforeObjectDestroyed += Handleevent_beforeObjectDestroyed;
                wqLocalSingletonBehaviour<TaskManager>.I.event_taskChanged += Handleevent_taskChanged;
                wqLocalSingletonBehaviour<TaskManager>.I.event_tasksCompleted += Handleevent_tasksCompleted;
                wqLocalSingletonBehaviour<BoostsManager>.I.event_boostUsed += Handleevent_boostUsed;
                wqLocalSingletonBehaviour<EnemyManager>.I.gremlinAchievement += Handleevent_gremlinWasDestroied;
            }
        }

        public override void DoDestroy()
        {
            if (wqGlobalSingletonBehaviour<ProjectSettings>.I.isTrophiesEnabled)
            {
                Player.I.event_resourcesAmountChanged -= Handleevent_resourcesAmountChanged;
                // Each local manager is checked with Inited before its handlers are removed, so
                // teardown does not touch a manager that is no longer initialized; the player is
                // detached unconditionally.
                if (wqLocalSingletonBehaviour<GameLogicManager>.Inited)
                {
                    wqLocalSingletonBehaviour<GameLogicManager>.I.event_afterObjectCreated -= Handleevent_afterObjectCreated;
                    wqLocalSingletonBehaviour<GameLogicManager>.I.event_beforeObjectDestroyed -= Handleevent_beforeObjectDestroyed;
                }
                if (wqLocalSingletonBehaviour<TaskManager>.Inited)
                {
                    wqLocalSingletonBehaviour<TaskManager>.I.event_taskChanged -= Handleevent_taskChanged;
                    wqLocalSingletonBehaviour<TaskManager>.I.event_tasksCompleted -= Handleevent_tasksCompleted;
                }
                if (wqLocalSingletonBehaviour<BoostsManager>.Inited)
                {
                    wqLocalSingletonBehaviour<BoostsManager>.I.event_boostUsed -= Handleevent_boostUsed;
                }
                if (wqLocalSingletonBehaviour<EnemyManager>.Inited)
                    wqLocalSingletonBehaviour<EnemyManager>.I.gremlinAchievement -= Handleevent_gremlinWasDestroied;
            }
            base.DoDestroy();
        }

        private void Update()
        {
            // Only one achievement is passed to the panel per frame, and only when it is not
            // animating, so popups never overlap and keep their earning order.
            if (showList.Count > 0 && !panel.IsAnimate)
            {
                panel.Show(showList[0]);
                showList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Skips types already in collectedAchievements in Loc builds, without checking or saving.
        /// Otherwise a slot is set and queued only while it is below 1, so repeat calls do not
        /// queue it again. The MAX check and the save run on every call that gets past the first
        /// test.
        /// </summary>
        private void EarnAchievement(AchievementType type)
        {
            if(BuildType.instance.type == BuildType.BuildTypes.Loc && Player.I.collectedAchievements.Contains(type))
                return;
            // The achievements array is indexed by the enum value, so it must be longer than the
            // largest type passed in.
            if (Player.I.achievements[(int) type] < 1)
            {
                Player.I.achievements[(int) type] = 1;
                showList.Add(type);
                earnedList.Add(type);
            }
            CheckAllTrophieEarned();
            Player.I.Save();
        }

        /// <summary>
        /// The ContextMenu attribute lets the check be run by hand from the component's Inspector
        /// menu.
        /// </summary>
        [ContextMenu("CheckAllTrophieEarned")]
        private void CheckAllTrophieEarned()
        {
            // In Loc builds each already collected achievement lowers the number of slots needed
            // for MAX by one.
            int collectedAchievementCount = 0;
            if (BuildType.instance.type == BuildType.BuildTypes.Loc)
                collectedAchievementCount = Player.I.collectedAchievements.Length;
            
            print("ACH L  - " + Player.I.achievements.Length);
            
            // Once MAX is set this whole check is skipped, so MAX is queued at most once.
            if (Player.I.achievements[(int) AchievementType.MAX] < 1)
            {
                earnedCount = 0;
                for (j = 0; j < Player.I.achievements.Length; j++)
                {
                    if (Player.I.achievements[j] >= 1)
                        earnedCount++;
                }
                // Needed count is the number of enum names minus 2 minus the collected count. For
                // example, with 17 names and nothing collected, 15 set slots are needed. Every
                // entry of the array is counted, including the MAX slot itself.
                if (earnedCount >= System.Enum.GetNames(typeof(AchievementType)).Length - 2-collectedAchievementCount)
                {
                    Player.I.achievements[(int) AchievementType.MAX] = 1;
                    showList.Add(AchievementType.MAX);
                    earnedList.Add(AchievementType.MAX);
                }
            }
        }

        private void Handleevent_gremlinWasDestroied()
        {
            if (!Player.I.HigthComplexity)
                return;
        }

        private void Handleevent_resourcesAmountChanged(ResourcesAmount obj)
        {
        }

        private void Handleevent_afterObjectCreated(BaseObject obj)
        {
            if (!Player.I.HigthComplexity)
                return;
        }

        private void Handleevent_beforeObjectDestroyed(BaseObject obj)
        {
            if (!Player.I.HigthComplexity)
                return;
        }

        private void Handleevent_taskChanged()
        {
            if (!Player.I.HigthComplexity)
                return;
            for (i = 0; i < wqLocalSingletonBehaviour<TaskManager>.I.taskType.Length; i++)
            {
                int taskAmount = wqLocalSingletonBehaviour<TaskManager>.I.taskAmount[i];
                int taskHaveAmount = wqLocalSingletonBehaviour<TaskManager>.I.taskHaveAmount[i];
            }
        }

        private void Handleevent_tasksCompleted()
        {
            if (!Player.I.HigthComplexity)
                return;
            // Counts levels before level_world4 whose stored stars reach MAX_STARS.
            counter = 0;
            for (n = 0; n < Player.level_world4; n++)
            {
                if (Player.I.levelStars[n] >= Player.MAX_STARS)
                    counter++;
            }
            // Counts the current level when it lies in that range, its stored stars are below the
            // maximum and this run has reached MAX_STARS. Such a level was not counted by the loop
            // above, so it is not counted twice.
            if (Player.I.CurrentLevel <= Player.level_world4 && Player.I.levelStars[Player.I.CurrentLevel - 1] < Player.MAX_STARS && Player.I.currStarsAmount >= Player.MAX_STARS)
                counter ++;
            if (Player.I.CurrentLevel > Player.level_world4 && Player.I.CurrentLevel <= Player.level_world5)
            {
                for (int i = Player.level_world4 + 1; i <= Player.level_world5; i++)
                {
                    if (Player.I.CurrentLevel == i && Player.I.levelStars[i - 1] < Player.MAX_STARS && Player.I.currStarsAmount < Player.MAX_STARS)
                        break;
                    if (Player.I.CurrentLevel != i && Player.I.levelStars[i - 1] < Player.MAX_STARS)
                        break;
                }
            }

            // Thresholds are cumulative. A counter of 25 calls EarnAchievement for Expert1 and
            // Expert2, and each of those calls saves the player.
            if (counter >= 10)
            {
                EarnAchievement(AchievementType.Expert1);
            }
            if (counter >= 20)
            {
                EarnAchievement(AchievementType.Expert2);
            }
            if (counter >= 30)
            {
                EarnAchievement(AchievementType.Expert3);
            }
            if (counter >= 40)
            {
                EarnAchievement(AchievementType.Expert4);
            }
            if (counter >= 50)
            {
                EarnAchievement(AchievementType.Expert5);
            }
            // World achievements depend only on CurrentLevel reaching each world's first level, so
            // a later level also earns every earlier world's achievement.
            if(Player.I.CurrentLevel >= Player.level_world1){
                EarnAchievement(AchievementType.WildSteppe);
            }
            if (Player.I.CurrentLevel >= Player.level_world2)
            {
                EarnAchievement(AchievementType.QuietPlains);
            }
            if (Player.I.CurrentLevel >= Player.level_world3)
            {
                EarnAchievement(AchievementType.HolyMountains);
            }
        }

        private void Handleevent_boostUsed(BoostsManager.BoostType boostType)
        {
        }
    }
}
