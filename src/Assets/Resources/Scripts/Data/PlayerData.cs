/*
 * Serializable progress for one profile. It holds per-level stars and unlocks, achievements and
 * shown comics as int arrays, current and highest level, purchase and tutorial flags, and meta
 * coins and building levels.
 */
using System;

namespace TimeManagerEngine
{
	[Serializable]
	public class PlayerData
	{
		public int[] levelStars;
		public int[] levelUnlock;
		public int[] achievements;
		public int[] comicsShowed;

		public int currentLevel;
		public int maxAvailableLevel;
		public bool isGameBought;
		public bool tutorialEnabled;

		public int MetaCoins;
		public int EngineersBuilding;
		public int ResearchersBuilding;
		public int RoadMastersBuilding;
	}
}
