using UnityEngine;

namespace TimeManagerEngine
{
	public class Portal : BaseBuilding
	{
		public Portal otherPortal;

		[HideInInspector]
		public bool isActivated;

		public void HandleMoveableObjectEnteredOtherPortal(BaseMoveableObject obj)
		{
		}
	}
}
