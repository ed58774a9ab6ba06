/*
 * When de-initialised, a dead tree marks itself restored, switches to its sprite name without
 * "_broken" and disables its collider.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class DeadTree : BaseMapObject
	{
		[HideInInspector]
		public bool isRestored;

		public override bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
			isRestored = true;
			spriteObject.SetSprite(spriteObject.CurrentSprite.name.Replace("_broken", ""));
			GetComponent<Collider>().enabled = false;
			return false;
		}
	}
}
