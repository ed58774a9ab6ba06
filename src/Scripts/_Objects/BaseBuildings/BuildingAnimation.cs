/*
 * Plays the attached Animation repeatCount times back to back, checking once per frame, then
 * raises event_finished with itself.
 */
using System;
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
	public class BuildingAnimation : MonoBehaviour
	{
		public int repeatCount;

		public event Action<BuildingAnimation> event_finished;

		public void Play()
		{
			StartCoroutine(PlayRepeats());
		}

		IEnumerator PlayRepeats()
		{
			Animation anim = GetComponent<Animation>();

			// With repeatCount 0, the event fires inside the Play call, before any frame passes.
			for(int i = 0; i < repeatCount; i++)
			{
				anim.Play();

				while(anim.isPlaying)
				{
					yield return null;
				}
			}

			if(event_finished != null)
			{
				event_finished(this);
			}
		}
	}
}
