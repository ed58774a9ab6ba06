/*
 * A portal that pairs with another portal holding the same additionalInfo_2 value. Finishing
 * either one activates both.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Portal : BaseBuilding
	{
		public Portal otherPortal;

		[HideInInspector]
		public bool isActivated;

		public override void Init(ObjectType objType)
		{
			base.Init(objType);

			// Links are set on both sides; if more than two portals share the value, the last one
			// found wins.
			foreach(Portal portal in FindObjectsOfType<Portal>())
			{
				if(portal != this && portal.additionalInfo_2 == additionalInfo_2)
				{
					otherPortal = portal;
					portal.otherPortal = this;
				}
			}
		}

		public override bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
			Activate();
			// Requires a paired portal; otherPortal stays null if Init found no partner.
			otherPortal.Activate();
			return false;
		}

		void Activate()
		{
			isActivated = true;
			// additionalInfo_1 is cleared before UpdateSprite, so the sprite reflects the
			// activated state.
			additionalInfo_1 = 0;
			UpdateSprite();
			GetComponent<Collider>().enabled = false;
		}

		public void HandleMoveableObjectEnteredOtherPortal(BaseMoveableObject obj)
		{
			obj.transform.position = ObjectPathPoint.PointPosition + BaseMoveableObject.WorkersLayer;
			obj.ObjectPathPoint = ObjectPathPoint;
		}
	}
}
