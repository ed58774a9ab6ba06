/*
 * Serializable speed value for one unit type.
 */
using System;

namespace TimeManagerEngine
{
	[Serializable]
	public class UnitSpeedStructure
	{
		public ResourceType UnitId;
		public float UnitSpeed;
	}
}
