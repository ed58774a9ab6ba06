/*
 * When de-initialised, it marks itself restored, drops "_broken" from its sprite name and disables
 * its collider.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Stoneheadge : BaseMapObject
	{
		[HideInInspector]
		public bool isRestore;

		public override bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
			isRestore = true;
			spriteObject.SetSprite(spriteObject.CurrentSprite.name.Replace("_broken", ""));
			GetComponent<Collider>().enabled = false;
			return false;
		}
	}
}
