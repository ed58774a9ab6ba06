/*
 * A cableway map object. Finishing one restores every cableway that shares its additionalInfo_2
 * value.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Cableway : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;

		public override bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
			// The search includes this cableway itself. Each match drops "_broken" from its sprite
			// name (e.g. "cable_broken" becomes "cable") and disables its collider. base.DeInit is
			// not called.
			foreach(Cableway cableway in FindObjectsOfType<Cableway>())
			{
				if(cableway.additionalInfo_2 == additionalInfo_2)
				{
					cableway.isRestore = true;
					cableway.spriteObject.SetSprite(cableway.spriteObject.CurrentSprite.name.Replace("_broken", ""));
					cableway.GetComponent<Collider>().enabled = false;
				}
			}
			return false;
		}

		public void HandleMoveableObjectEnteredOtherPortal(BaseMoveableObject obj)
		{
			// Places obj at this cableway's path point, offset onto the workers layer, and gives
			// it that path point.
			obj.transform.position = ObjectPathPoint.PointPosition + BaseMoveableObject.WorkersLayer;
			obj.ObjectPathPoint = ObjectPathPoint;
		}
	}
}
