/*
 * Map decoration that is activated at start. Whenever the map refreshes its buttons and the
 * highest unlocked level has reached levelNum, it restarts its animation after a random delay of 0
 * to 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine{
	public class MapEnvironmentObject : MonoBehaviour {
		
		public int levelNum;
		public GameObject envObject;
		public Animation anim;
		
		// Use this for initialization
		void Start () {
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.OnMapButtonUpdate	+= HandleOnMapButtonUpdate;
			HandleOnMapButtonUpdate ();
			envObject.SetActive (true);
		}
		
		void HandleOnMapButtonUpdate ()
		{
			if (Player.Instance.MaxAvailableLevel >= levelNum && anim != null)
			{
				StartCoroutine(EI_AnimDelay());
				
			}
		}
		
		IEnumerator EI_AnimDelay()
		{
			anim.Stop();
			yield return new WaitForSeconds(Random.Range(0f, 2f));
			anim.Play();
		}
	}
}
