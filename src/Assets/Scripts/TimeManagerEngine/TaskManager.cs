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
        }

        public void ClearAll()
        {
        }
    }
}
