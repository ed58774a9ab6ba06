/*
 * Sets a building's level cap from its category and its current level from digits in its type
 * name, and forces portals to additionalInfo_1 = 1.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class BaseBuilding : BaseMapObject
	{
		[Header("BaseBuilding Fields")]

		[HideInInspector]
		public int level;

		[HideInInspector]
		public int maxLevel;

		public override void Init (ObjectType objType)
		{
			base.Init(objType);

			maxLevel = 0;

			if(IsPortal)
			{
				additionalInfo_1 = 1;
			}
			
			if(IsHall || IsFarm)
			{
				maxLevel = 1;
			}
			else if(IsHouse || IsProductionBuilding || IsFiremanHouse || IsWizardHouse || IsHumoristHouse)
			{
				maxLevel = 3;
			}

			// Obj_House02 gives level 2, and farms and halls are always level 1. A type name with
			// none of these digits leaves level unchanged.
			if(objType.ToString().Contains("01") || IsFarm || IsHall)
			{
				level = 1;
			}
			else if(objType.ToString().Contains("02"))
			{
				level = 2;
			}
			else if(objType.ToString().Contains("03"))
			{
				level = 3;
			}
		}
	}
}
