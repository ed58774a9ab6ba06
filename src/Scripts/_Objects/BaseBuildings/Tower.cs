using UnityEngine;

namespace TimeManagerEngine
{
	public class Tower : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;
	}
}
