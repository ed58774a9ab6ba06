using UnityEngine;

namespace TimeManagerEngine
{
	public class MagicTree : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;
	}
}
