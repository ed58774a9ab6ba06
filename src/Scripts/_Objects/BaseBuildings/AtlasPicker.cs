using UnityEngine;

namespace TimeManagerEngine
{
	public class AtlasPicker : MonoBehaviour
	{
		public tk2dSpriteCollectionData ObjectsAtlasObstacles;
		public tk2dSpriteCollectionData ObjectsAtlasSnow;

		public void PlayAnimation(string animName, bool playOnce = false)
		{
		}
	}
}
