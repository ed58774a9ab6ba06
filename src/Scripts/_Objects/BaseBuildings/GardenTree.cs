using UnityEngine;

namespace TimeManagerEngine
{
	public class GardenTree : BaseMapObject
	{
		public enum State
		{
			tree
		}

		[HideInInspector]
		public State state;
	}
}
