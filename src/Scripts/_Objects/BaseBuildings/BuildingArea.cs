/*
 * Turns additionalInfo_1 into the building that may be placed on this area and the symbol shown
 * for it.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class BuildingArea : BaseMapObject
	{
		public tk2dBaseSprite icon;
		public tk2dBaseSprite SpriteRef;

		public ObjectType objToBuild;

		public override void Init(ObjectType objType)
		{
			base.Init(objType);

			// Values 0 quarry, 1 mill, 2 house, 3 mine, 4 humorist house, 5 fireman house, 6
			// sawmill and 7 wizard house. Mill and sawmill draw their symbol on icon and switch
			// its renderer on, while the others set SpriteRef, and the humorist house also hides
			// icon. Any other value leaves objToBuild as it was.
			if(additionalInfo_1 == 0)
			{
				objToBuild = ObjectType.Obj_Quarry01;
				SpriteRef.SetSprite("symbol_stone_1");
			}
			else if(additionalInfo_1 == 1)
			{
				objToBuild = ObjectType.Obj_Mill01;
				icon.SetSprite("symbol_eat_1");
				icon.GetComponent<MeshRenderer>().enabled = true;
			}
			else if(additionalInfo_1 == 2)
			{
				objToBuild = ObjectType.Obj_House01;
				SpriteRef.SetSprite("symbol_builder_1");
			}
			else if(additionalInfo_1 == 3)
			{
				objToBuild = ObjectType.Obj_Mine01;
				SpriteRef.SetSprite("symbol_cristall_1");
			}
			else if(additionalInfo_1 == 7)
			{
				objToBuild = ObjectType.Obj_WizardHouse01;
				SpriteRef.SetSprite("symbol_mage_1");
			}
			else if(additionalInfo_1 == 5)
			{
				objToBuild = ObjectType.Obj_FiremanHouse01;
				SpriteRef.SetSprite("symbol_firefighter_1");
			}
			else if(additionalInfo_1 == 6)
			{
				objToBuild = ObjectType.Obj_Sawmill01;
				icon.SetSprite("symbol_wood_1");
				icon.GetComponent<MeshRenderer>().enabled = true;
			}
			else if(additionalInfo_1 == 4)
			{
				objToBuild = ObjectType.Obj_HumoristHouse01;
				SpriteRef.SetSprite("symbol_humorist_1");
				icon.GetComponent<MeshRenderer>().enabled = false;
			}

		}
	}
}
