using UnityEngine;

namespace TimeManagerEngine
{
	public class Castle : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;
	}
}
