// Stand-in for the analytics service (none is here): each event is written as a log line.
using UnityEngine;

namespace TimeManagerEngine
{
	public static class AnalyticsEvents
	{
		public static readonly string m_PlayingOnLevel = "playing_on_level_";
		public static readonly string m_RestartLevel = "restart_level_";
		public static readonly string m_LevelStars = "level_stars_";

		public static void SendEvent(string eventName)
		{
			Debug.Log("AnalyticsEvents: " + eventName);
		}
	}
}
