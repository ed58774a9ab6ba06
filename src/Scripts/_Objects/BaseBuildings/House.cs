/*
 * A building that owns a pool of workers; an inactive worker counts as free.
 */
using System.Collections.Generic;

namespace TimeManagerEngine
{
	public class House : BaseBuilding
	{
		public ResourceType workerType;
		public List<Worker> workers = new List<Worker>();

		public bool haveFreeWorkers { get { return workers.Exists(a => !a.gameObject.activeSelf); } }

		public Unit SendWorker(BaseObject target, ActionType action)
		{
			// Callers must check haveFreeWorkers first; without a free worker, Find returns null
			// and the next line throws.
			Worker worker = workers.Find(a => !a.gameObject.activeSelf);
			worker.house = this;
			worker.currentAction = action;
			// Spawns at the house position plus spawnPoint, on the workers layer, before the
			// worker is activated and sent to target.
			worker.transform.position = transform.position + spawnPoint + BaseMoveableObject.WorkersLayer;
			worker.ObjectPathPoint = ObjectPathPoint;
			worker.gameObject.SetActive(true);
			worker.StartRunToWorkObject(target);
			return worker;
		}
	}
}
