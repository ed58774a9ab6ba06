namespace TimeManagerEngine
{
	public static class Schedule
	{
		/// <summary>
		/// Forwards to ScheduleHelper.I, passing the delay through unchanged.
		/// </summary>
		public static void Action(System.Action action, float delay)
		{
			ScheduleHelper.I.ScheduleAction(action, delay, true);
		}

		public static void RemoveAction(System.Action action)
		{
			ScheduleHelper.I.RemoveAction(action);
		}
	}
}
