/*
 * Tracks up to four level goals and reports when all of them are met. LoadData fills fixed-size
 * arrays from level data. HandleWorkFinished then adds progress after each finished job through
 * GetProgress, raising event_taskChanged on every update and event_tasksCompleted once. Gathering
 * goals add the reward's resource amounts, while other goals count one per matching object. The
 * completion flag stays set until ClearAll, which also empties every array.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class TaskManager : wqLocalSingletonBehaviour<TaskManager>
    {
        /// <summary>
        /// Size of the arrays LoadData creates; slots past the loaded task count keep their default
        /// type and zero amounts.
        /// </summary>
        public const int MAX_TASKS = 4;

        /// <summary>
        /// taskType, taskAmount and taskHaveAmount are parallel: index i holds one goal, its target
        /// and its progress so far. They start empty, so HandleWorkFinished touches no slot until
        /// LoadData runs.
        /// </summary>
        public TaskType[] taskType = new TaskType[0];
        public int[] taskAmount = new int[0];
        public int[] taskHaveAmount = new int[0];

        /// <summary>
        /// Copied from the level's end condition by LoadData and zeroed by ClearAll.
        /// </summary>
        public int endCodtitionAmount01;
        public int endCodtitionAmount02;
        public int endCodtitionAmount03;

        public event Action event_taskChanged;
        public event Action event_tasksCompleted;

        /// <summary>
        /// Latches once event_tasksCompleted fires so it fires only once; ClearAll clears it,
        /// LoadData does not.
        /// </summary>
        private bool isCompleted;

        public void LoadData(LDStartCondition startCondition, LDEndCondition endCondition, List<LDTask> tasks)
        {
            // Fresh arrays drop any earlier progress; tasks must hold at most MAX_TASKS entries,
            // since each is written by index into these fixed arrays.
            taskType = new TaskType[MAX_TASKS];
            taskAmount = new int[MAX_TASKS];
            taskHaveAmount = new int[MAX_TASKS];
            for (int i = 0; i < tasks.Count; i++)
            {
                // task_type is cast directly, so the level data must store TaskType's numeric
                // value.
                taskType[i] = (TaskType)tasks[i].task_type;
                taskAmount[i] = tasks[i].task_amount;
            }

            endCodtitionAmount01 = endCondition.end_condition_amount01;
            endCodtitionAmount02 = endCondition.end_condition_amount02;
            endCodtitionAmount03 = endCondition.end_condition_amount03;

            if (event_taskChanged != null)
            {
                event_taskChanged();
            }
        }

        public void ClearAll()
        {
            taskType = new TaskType[0];
            taskAmount = new int[0];
            taskHaveAmount = new int[0];
            endCodtitionAmount01 = 0;
            endCodtitionAmount02 = 0;
            endCodtitionAmount03 = 0;
            isCompleted = false;
        }

        public void HandleWorkFinished(ObjectType objType, ResourcesAmount reward)
        {
            // Every slot gains progress, even after completion, so counters can rise past their
            // targets. Example: a gather_wood goal of 50 with rewards of 20 wood goes 20, 40, then
            // 60.
            for (int i = 0; i < taskType.Length; i++)
            {
                taskHaveAmount[i] += GetProgress(taskType[i], objType, reward);
            }

            if (event_taskChanged != null)
            {
                event_taskChanged();
            }

            // Listeners have already heard of the change; this only keeps the completion event
            // from firing twice.
            if (isCompleted)
            {
                return;
            }
            // Any goal that is not NONE and is still short of its target ends the check. With no
            // slots at all, as after ClearAll, nothing blocks, and completion fires.
            for (int i = 0; i < taskType.Length; i++)
            {
                if (taskType[i] != TaskType.NONE && taskHaveAmount[i] < taskAmount[i])
                {
                    return;
                }
            }
            isCompleted = true;
            if (event_tasksCompleted != null)
            {
                event_tasksCompleted();
            }
        }

        /// <summary>
        /// A gather goal advances by the reward's amount of that resource; any other goal advances
        /// by 1 when the GameConsts check for that goal accepts objType, and by 0 otherwise.
        /// </summary>
        private static int GetProgress(TaskType task, ObjectType objType, ResourcesAmount reward)
        {
            switch (task)
            {
                case TaskType.gather_food: return reward.food;
                case TaskType.gather_wood: return reward.wood;
                case TaskType.gather_stone: return reward.stone;
                case TaskType.gather_gem: return reward.gem;
                case TaskType.remove_stone: return GameConsts.IsObst_Stone(objType) ? 1 : 0;
                case TaskType.remove_wood: return GameConsts.IsObst_Wood(objType) ? 1 : 0;
                case TaskType.remove_pool: return GameConsts.IsPool(objType) ? 1 : 0;
                case TaskType.remove_enemy_snake: return GameConsts.IsEnemySnake(objType) ? 1 : 0;
                case TaskType.remove_lizard: return GameConsts.IsGremlin(objType) ? 1 : 0;
                case TaskType.remove_swamp: return GameConsts.IsObst_Swamp(objType) ? 1 : 0;
                case TaskType.remove_pit: return GameConsts.IsObst_Pit(objType) ? 1 : 0;
                case TaskType.build_bridge: return GameConsts.IsObst_Bridge(objType) ? 1 : 0;
                case TaskType.restore_magic_key: return GameConsts.IsMagicTree(objType) ? 1 : 0;
                case TaskType.enable_portal: return GameConsts.IsPortal(objType) ? 1 : 0;
                case TaskType.restore_wharf: return GameConsts.IsWharf(objType) ? 1 : 0;
                // Either a dead tree or a garden tree counts toward restore_tree.
                case TaskType.restore_tree: return GameConsts.IsDeadTree(objType) || GameConsts.IsGardenTree(objType) ? 1 : 0;
                case TaskType.build_megalith: return GameConsts.IsStoneheadge(objType) ? 1 : 0;
                case TaskType.restore_farm: return GameConsts.IsFarm(objType) ? 1 : 0;
                case TaskType.burn_signal_fire: return GameConsts.IsObst_Signalfire(objType) ? 1 : 0;
                case TaskType.restore_net: return GameConsts.IsFishNet(objType) ? 1 : 0;
                case TaskType.restore_altar: return GameConsts.IsAltar(objType) ? 1 : 0;
                case TaskType.restore_oldmine: return GameConsts.IsOldMine(objType) ? 1 : 0;
                case TaskType.restore_tavern: return GameConsts.IsTavern(objType) ? 1 : 0;
                case TaskType.restore_windmill: return GameConsts.IsWindMill(objType) ? 1 : 0;
                case TaskType.build_statue: return GameConsts.IsStatue(objType) ? 1 : 0;
                case TaskType.build_cableway: return GameConsts.IsCableway(objType) ? 1 : 0;
                case TaskType.restore_castle: return GameConsts.IsCastle(objType) ? 1 : 0;
                case TaskType.remove_castle: return GameConsts.IsObst_Castle(objType) ? 1 : 0;
                case TaskType.remove_totem: return GameConsts.IsTotem(objType) ? 1 : 0;
                case TaskType.remove_bbq: return GameConsts.IsBbq(objType) ? 1 : 0;
                case TaskType.remove_catapult: return GameConsts.IsCatapult(objType) ? 1 : 0;
                case TaskType.remove_repeater: return GameConsts.IsRepeater(objType) ? 1 : 0;
                case TaskType.remove_enemybase03: return GameConsts.IsEnemybase(objType) ? 1 : 0;
                case TaskType.remove_gate: return GameConsts.IsGate(objType) ? 1 : 0;
                case TaskType.remove_portal: return GameConsts.IsPortalStone(objType) ? 1 : 0;
            }

            // Building goals match by offset: the goal's distance from build_worker_house01 must
            // equal the object's distance from Obj_House01, so both enums must list these entries
            // in the same order. Example: the goal three after build_worker_house01 matches only
            // the object three after Obj_House01.
            if (task >= TaskType.build_worker_house01 && task <= TaskType.build_mine03 &&
                task - TaskType.build_worker_house01 == objType - ObjectType.Obj_House01)
            {
                return 1;
            }
            return 0;
        }
    }
}
