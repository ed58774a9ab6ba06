/*
 * Plays a named clip on the tk2d animator by making it the default clip and starting it.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class AtlasPicker : MonoBehaviour
	{
		public tk2dSpriteCollectionData ObjectsAtlasObstacles;
		public tk2dSpriteCollectionData ObjectsAtlasSnow;
		public tk2dSpriteAnimator animator;

		public void PlayAnimation(string animName, bool playOnce = false)
		{
			int clipId = animator.GetClipIdByName(animName);

			// A negative id means no clip was found, so the animator is left as it was.
			if(clipId >= 0)
			{
				animator.DefaultClipId = clipId;
				animator.Play();
			}
		}
	}
}
