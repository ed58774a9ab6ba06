/*
 * Serializable save settings and profiles. It holds two dictionaries of PlayerData keyed by
 * string, the selected key and game mode, and the audio volumes and display and banner flags.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	[Serializable]
	public class GameData
	{
		public Dictionary<string, PlayerData> ids;
		public Dictionary<string, PlayerData> easy;
		public string selectedId;
		public GameMode SelectedGameMode;

		public int musicVolume;
		public int soundVolume;
		public bool fullscreen;
		public bool systemCursor;
		public bool higthComplexity;
		public bool isBannerEnabled;
	}
}
