using UnityEngine;

namespace TimeManagerEngine
{
	public class Wharf : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;
	}
}
