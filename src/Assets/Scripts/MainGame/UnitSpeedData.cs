/*
 * Serializable list of per-unit speed entries.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	[Serializable]
	public class UnitSpeedData
	{
		public List<UnitSpeedStructure> SpeedStructure = new List<UnitSpeedStructure>();
	}
}
