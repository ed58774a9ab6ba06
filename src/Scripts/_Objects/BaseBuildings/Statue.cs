using UnityEngine;

namespace TimeManagerEngine
{
	public class Statue : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;
	}
}
