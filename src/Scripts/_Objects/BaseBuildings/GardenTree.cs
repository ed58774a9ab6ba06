/*
 * When de-initialised, a garden tree moves from withered to tree, drops "_broken" from its sprite
 * name and disables its collider.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class GardenTree : BaseMapObject
	{
		public enum State
		{
			withered,
			tree
		}

		[HideInInspector]
		public State state;

		public override bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
			state = State.tree;
			spriteObject.SetSprite(spriteObject.CurrentSprite.name.Replace("_broken", ""));
			GetComponent<Collider>().enabled = false;
			return false;
		}
	}
}
