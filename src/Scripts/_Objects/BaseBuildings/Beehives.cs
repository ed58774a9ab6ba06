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

			int objInfo = additionalInfo_2 - 1;

			foreach(var pillar in pillars)
			{
				pillar.SetActive(false);
			}

			pillars[objInfo].SetActive(true);
			pillars[objInfo].GetComponent<Animator>().Play("Broken");
		}

		public void Restore()
		{
			isRestore = true;

			int objInfo = additionalInfo_2 - 1;

			pillars[objInfo].GetComponent<Animator>().Play("Fixing");
		}
	}
}
