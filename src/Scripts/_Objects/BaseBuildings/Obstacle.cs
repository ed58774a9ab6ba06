/*
 * FernOpened marks the obstacle open and hides its path-blocker renderer; ProductionBuilding sets
 * creator to the producing building's type.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Obstacle : BaseMapObject
	{
		public Renderer renderer_pathBlocker;

		[HideInInspector]
		public ObjectType creator;

		public bool IsOpened { get; private set; }

		public void FernOpened()
		{
			IsOpened = true;
			renderer_pathBlocker.enabled = false;
		}
	}
}
