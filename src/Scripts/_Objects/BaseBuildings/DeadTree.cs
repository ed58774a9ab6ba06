using UnityEngine;

namespace TimeManagerEngine
{
	public class DeadTree : BaseMapObject
	{
		[HideInInspector]
		public bool isRestored;
	}
}
