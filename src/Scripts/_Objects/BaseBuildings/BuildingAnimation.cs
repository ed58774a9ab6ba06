using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class BuildingAnimation : MonoBehaviour
	{
		public int repeatCount;

		public event Action<BuildingAnimation> event_finished;

		public void Play()
		{
		}
	}
}
