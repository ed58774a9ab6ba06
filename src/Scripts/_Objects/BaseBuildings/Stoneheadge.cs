using UnityEngine;

namespace TimeManagerEngine
{
	public class Stoneheadge : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;
	}
}
