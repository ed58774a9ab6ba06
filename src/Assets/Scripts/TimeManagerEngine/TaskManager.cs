using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class TaskManager : wqLocalSingletonBehaviour<TaskManager>
    {
        public TaskType[] taskType = new TaskType[0];
        public int[] taskAmount = new int[0];
        public int[] taskHaveAmount = new int[0];

        public int endCodtitionAmount01;
        public int endCodtitionAmount02;
        public int endCodtitionAmount03;

        public event Action event_taskChanged;
        public event Action event_tasksCompleted;

        private bool isCompleted;

        public void LoadData(LDStartCondition startCondition, LDEndCondition endCondition, List<LDTask> tasks)
        {
            taskType = new TaskType[tasks.Count];
            taskAmount = new int[tasks.Count];
            taskHaveAmount = new int[tasks.Count];
            for (int i = 0; i < tasks.Count; i++)
            {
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
            DDTaskManager.tasks.Clear();
        }

        public void HandleWorkFinished(ObjectType objType, ResourcesAmount reward)
        {
            for (int i = 0; i < taskType.Length; i++)
            {
                taskHaveAmount[i] += GetProgress(taskType[i], objType, reward);
            }

            if (event_taskChanged != null)
            {
                event_taskChanged();
            }

            if (isCompleted)
            {
                return;
            }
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
            }

            if (task >= TaskType.build_worker_house01 && task <= TaskType.build_mine03 &&
                task - TaskType.build_worker_house01 == objType - ObjectType.Obj_House01)
            {
                return 1;
            }
            return 0;
        }
    }
}
