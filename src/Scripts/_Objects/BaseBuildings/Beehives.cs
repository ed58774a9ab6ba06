/*
 * Shows one pillar from pillars, chosen by additionalInfo_2 counted from 1 (2 selects pillars[1]),
 * and hides the rest. It plays Broken at start, and Restore plays Fixing on the same pillar and
 * sets isRestore.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Beehives : BaseBuilding
	{
		[HideInInspector]
		public bool isRestore;

		public GameObject bees;
		public GameObject[] pillars;

		public override void Init(ObjectType objType)
		{
			base.Init (objType);

			int pillarIndex = additionalInfo_2 - 1;

			foreach(var pillar in pillars)
			{
				pillar.SetActive(false);
			}

			pillars[pillarIndex].SetActive(true);
			pillars[pillarIndex].GetComponent<Animator>().Play("Broken");
		}

		public void Restore()
		{
			isRestore = true;

			int pillarIndex = additionalInfo_2 - 1;

			pillars[pillarIndex].GetComponent<Animator>().Play("Fixing");
		}
	}
}
