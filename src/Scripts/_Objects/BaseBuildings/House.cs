using System.Collections.Generic;

namespace TimeManagerEngine
{
	public class House : BaseBuilding
	{
		public ResourceType workerType;
		public List<Worker> workers = new List<Worker>();

		public bool haveFreeWorkers { get { return false; } }

		public Unit SendWorker(BaseObject target, ActionType action)
		{
			return null;
		}
	}
}
