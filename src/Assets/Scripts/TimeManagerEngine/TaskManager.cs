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
        }
    }
}
