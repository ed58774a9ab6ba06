/*
 * Publishes its speed table through the static Instance set in Awake. Instance is null until one
 * wakes, and the last object to wake replaces any earlier one.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class UnitsDefaultSpeed : MonoBehaviour
	{
		public static UnitsDefaultSpeed Instance { get; private set; }

		public UnitSpeedData SpeedData = new UnitSpeedData();

		private void Awake()
		{
			Instance = this;
		}
	}
}
