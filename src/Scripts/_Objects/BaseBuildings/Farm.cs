/*
 * A production building that makes food unless it started destroyed. It also uses the food sound.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Farm : ProductionBuilding
	{
		[HideInInspector]
		public bool isDestroyed;

		public override void Init(ObjectType objType)
		{
			base.Init(objType);

			// additionalInfo_1 equal to 1 marks a destroyed farm, which gets the "_destroyed"
			// sprite; only Init sets this flag.
			isDestroyed = additionalInfo_1 == 1;

			if(isDestroyed)
			{
				spriteObject.SetSprite(spriteObject.CurrentSprite.name + "_destroyed");
			}
		}

		protected override ObjectType GetResType() { return ObjectType.Res_Food; }
		protected override bool ShouldProduce() { return base.ShouldProduce() && !isDestroyed; }
		protected override AudioClipId GetAudioClipId() { return AudioClipId.sound_produce_food; }
	}
}
