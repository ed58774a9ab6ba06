using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class BuildingAnimationAnimator : MonoBehaviour
	{
		public event Action<BuildingAnimationAnimator> event_finished;

		public void Play()
		{
		}
	}
}
