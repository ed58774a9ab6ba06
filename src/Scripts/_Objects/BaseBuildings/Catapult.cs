/*
 * A catapult map object that wears down a target's hit points, which are stored in
 * additionalInfo_1.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Catapult : BaseMapObject
	{
		BaseObject target;

		public static Catapult FindCatapult(BaseObject obj)
		{
			// Uses the first catapult found in the scene; FindCatapult must run before DowngradeHP
			// so that target is set.
			Catapult catapult = FindObjectOfType<Catapult>();
			catapult.target = obj;
			return catapult;
		}

		public void DowngradeHP()
		{
			target.additionalInfo_1 -= 1;
			target.UpdateSprite();

			// At zero or below, the target's collider is disabled.
			if(target.additionalInfo_1 <= 0)
			{
				target.GetComponent<Collider>().enabled = false;
			}
		}

		public override bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
			GetComponent<Collider>().enabled = false;
			return base.DeInit(destroy, destroyDelay);
		}
	}
}
