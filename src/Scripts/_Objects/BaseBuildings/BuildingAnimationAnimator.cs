using System;
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
	public class BuildingAnimationAnimator : MonoBehaviour
	{
		public string stateName;

		public event Action<BuildingAnimationAnimator> event_finished;

		public void Play()
		{
			StartCoroutine(PlayState());
		}

		/// <summary>
		/// The one-frame wait lets the state info report the newly played state. The loop ends when
		/// normalizedTime first reaches 1, so a looping state finishes after one pass.
		/// </summary>
		IEnumerator PlayState()
		{
			Animator animator = GetComponent<Animator>();
			animator.Play(stateName);
			yield return null;

			while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
			{
				yield return null;
			}

			if(event_finished != null)
			{
				event_finished(this);
			}
		}
	}
}
