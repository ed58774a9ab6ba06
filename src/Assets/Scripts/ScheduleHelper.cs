/*
 * Runs actions after a delay. Each task counts down in either game time or Unity frame time, and
 * Update fires tasks once their time runs out. Tasks are removed before they run, so an action can
 * schedule itself again or cancel other tasks safely during a pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class ScheduleHelper : wqLocalSingletonBehaviour<ScheduleHelper>
	{
		private class Task
		{
			public Action action;
			public float remainingTime;
			public bool useGameTime;
		}

		private readonly List<Task> tasks = new List<Task>();

		public void ScheduleAction(Action action, float delay, bool useGameTime)
		{
			Task task = new Task();
			task.action = action;
			task.remainingTime = delay;
			task.useGameTime = useGameTime;
			tasks.Add(task);
		}

		internal void RemoveAction(Action action)
		{
			// Removes every task whose delegate equals the given one, so duplicates are all
			// cancelled.
			tasks.RemoveAll(task => task.action == action);
		}

		public void ClearTaskList()
		{
			tasks.Clear();
		}

		private void Update()
		{
			if (tasks.Count == 0)
			{
				return;
			}

			float gameDeltaTime = wqGlobalSingletonBehaviour<AppTimer>.I.gameDTime;

			// Iterates a snapshot so actions may change the list; the Contains check skips tasks
			// removed earlier in the same pass.
			foreach (Task task in tasks.ToArray())
			{
				if (!tasks.Contains(task))
				{
					continue;
				}

				// Example: a delay of 0.5 with 0.2-second frames leaves 0.3, then 0.1, then -0.1,
				// so the action fires on the third frame. A delay of 0 fires on the next Update.
				task.remainingTime -= task.useGameTime ? gameDeltaTime : Time.deltaTime;
				if (task.remainingTime > 0f)
				{
					continue;
				}

				tasks.Remove(task);
				task.action();
			}
		}
	}
}
