using UnityEngine;

namespace TimeManagerEngine
{
	public class Cableway : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;

		public void HandleMoveableObjectEnteredOtherPortal(BaseMoveableObject obj)
		{
		}
	}
}
