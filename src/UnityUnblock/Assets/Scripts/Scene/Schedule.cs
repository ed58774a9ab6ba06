using UnityEngine;

namespace TimeManagerEngine
{
	public static class Schedule
	{
		public static void Action(System.Action action, float delay)
		{
			ScheduleHelper helper = ScheduleHelper.I;
			if (helper == null)
			{
				Debug.LogWarning("Schedule: no ScheduleHelper in the scene");
				return;
			}
			helper.ScheduleAction(action, delay, true);
		}

		public static void RemoveAction(System.Action action)
		{
			if (ScheduleHelper.Inited)
			{
				ScheduleHelper.I.RemoveAction(action);
			}
		}
	}
}
