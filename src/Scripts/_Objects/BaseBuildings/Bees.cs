/*
 * Shows one scarab from scarabs, chosen by additionalInfo_2 counted from 1 (3 selects scarabs[2]).
 * HideBees plays its Defeat animation and Off deactivates it. The object's own mesh renderer is
 * hidden at Start.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Bees : BaseMapObject
	{
		public GameObject bees;
		public ParticleSystem beesParticles;
		public Animator[] scarabs;
		public tk2dSprite panelSprite;
		
		int currentID;

		public void Start()
		{			
			gameObject.GetComponent<MeshRenderer>().enabled = false;
		}

		public override void Init(ObjectType objType)
		{			
			base.Init(objType);

			currentID = additionalInfo_2;

			foreach(var scarab in scarabs)
			{
				scarab.gameObject.SetActive(false);
			}

			scarabs[currentID - 1].gameObject.SetActive(true);				
		}

		public void HideBees()
		{			
			scarabs[currentID - 1].Play("Defeat");		
		}

		public void Off()
		{
			scarabs[currentID - 1].gameObject.SetActive(false);
		}
	}
}
