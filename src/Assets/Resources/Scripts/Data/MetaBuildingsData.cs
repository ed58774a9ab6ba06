/*
 * Serializable pair of int arrays: coins per level and road-master building values.
 */
using System;

namespace TimeManagerEngine
{
	[Serializable]
	public class MetaBuildingsData
	{
		public int[] CoinsFromLevel;
		public int[] RoadMastersBuilding;
	}
}
