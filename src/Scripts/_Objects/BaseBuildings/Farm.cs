using UnityEngine;

namespace TimeManagerEngine
{
	public class Farm : BaseBuilding
	{
		[HideInInspector]
		public bool isDestroyed;
	}
}
