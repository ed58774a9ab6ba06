/*
 * Sets up an altar production building from two level values: additionalInfo_1 picks the broken or
 * restored look, and additionalInfo_2 is read digit by digit into a delay range and a list of
 * possible resources. Production runs only after the altar is restored, either at load or later
 * through Restore. Restoring also stops the altar from being clicked. Each production cycle then
 * draws a random delay from the range and a random resource from the list.
 */
using System;
using System.Linq;

using UnityEngine;
using DDay;

namespace TimeManagerEngine
{
	public class Altar : ProductionBuilding
	{
		[HideInInspector]
		public bool isRestored;

		int minProductionDelay;
		int maxProductionDelay;

		/// <summary>
		/// Used in place of additionalInfo_2 whenever that value has fewer than five digits.
		/// </summary>
		const string DEFAULT_CONFIG_STR = "112152130";

		public override void Init(ObjectType objType)
		{
			base.Init(objType);

			// Must run before any production call, since the delay range and resource list are
			// only filled here.
			ParseAdditionalInfo2();

			string spriteName = "";

			// 0 shows the broken altar. 1 shows the restored one and turns off the collider and UI
			// item so it can no longer be clicked.
			if(additionalInfo_1 == 0)
			{
				spriteName = "altar_broken";
			}
			else if(additionalInfo_1 == 1)
			{
				spriteName = "altar_normal";				
				GetComponent<Collider>().enabled = false;
				GetComponent<tk2dUIItem>().enabled = false;
			}

			if(Player.I.snow == 1)
			{
				spriteObject.Collection = GetComponent<AtlasPicker>().ObjectsAtlasSnow;
				spriteName += "_snow";
			}

			spriteObject.SetSprite(spriteName);

			// Rebuilt after the sprite is set, so the collider matches the sprite just chosen.
			spriteObject.ForceCreateCollider();

			if(additionalInfo_1 == 1)
			{
				Restored();
			}

			spawnPoint = new Vector3(0, 15, 0);
		}

		ResourceType[] productionResources;

		/// <summary>
		/// Digit 0 is not read, digits 1-2 give the minimum delay and digits 3-4 the maximum. Each
		/// later digit picks a resource: 0 food, 1 gem, 2 stone, 3 wood, anything else food. For
		/// example, 1030523 gives delays 3 to 5 and the resources stone and wood.
		/// </summary>
		void ParseAdditionalInfo2()
		{
			var info = additionalInfo_2.ToString();
			print(additionalInfo_2.ToString());

			if(info.Length < 5)
			{
				info = DEFAULT_CONFIG_STR;
			}

			minProductionDelay = int.Parse(info[1] + "" + info[2] + "");
			maxProductionDelay = int.Parse(info[3] + "" + info[4] + "");

			productionResources = new ResourceType[info.Length - 5];

			for(int i = 5; i < info.Length; i++)
			{
				switch(int.Parse(info[i] + ""))
				{
					case 0: productionResources[i - 5] = ResourceType.Res_Food; break;
					case 1: productionResources[i - 5] = ResourceType.Res_Gem; break;
					case 2: productionResources[i - 5] = ResourceType.Res_Stone; break;
					case 3: productionResources[i - 5] = ResourceType.Res_Wood; break;
					default: productionResources[i - 5] = ResourceType.Res_Food; break;
				}
			}
		}

		int currentResourceIndex = 0;

		void Restored()
		{
			isRestored = true;
			currentResourceIndex = 0;
		}

		/// <summary>
		/// Applies the restored look at runtime, the same way Init does for additionalInfo_1 == 1.
		/// </summary>
		public void Restore()
		{
			string spriteName = "altar_normal";

			if(Player.I.snow == 1)
			{
				spriteObject.Collection = GetComponent<AtlasPicker>().ObjectsAtlasSnow;
				spriteName += "_snow";
			}

			spriteObject.SetSprite(spriteName);
			spriteObject.ForceCreateCollider();

			GetComponent<Collider>().enabled = false;
			GetComponent<tk2dUIItem>().enabled = false;

			Restored();
		}

		protected override int GetProductionTime()
		{
			// Random.Range on ints excludes its upper bound, so the +1 lets the maximum delay be
			// drawn.
			return UnityEngine.Random.Range(minProductionDelay, maxProductionDelay + 1);
		}

		public void PlayAnimation()
		{
			string spriteName = spriteObject.CurrentSprite.name;
		}

		protected override ObjectType GetResType()
		{
			currentResourceIndex = UnityEngine.Random.Range(0, productionResources.Length);

			var res = productionResources[currentResourceIndex];

			// Converts by name, so every ResourceType used here needs an ObjectType member with
			// the same name, or Enum.Parse throws.
			return (ObjectType)Enum.Parse(typeof(ObjectType), res.ToString());
		}

		protected override bool ShouldProduce() { return base.ShouldProduce() && isRestored; }
		protected override AudioClipId GetAudioClipId() { return AudioClipId.sound_altar; }

		#region Work points

		public override WorkPoint GetClosestFreeWorkPoint(Vector3 workerPosition, ResourceType unitType = ResourceType.Res_Worker)
		{
			if(unitType == ResourceType.Res_Worker)
			{
				return workPoints
					.SortBy((a, b) => { return Vector3.SqrMagnitude(a.visualPoint.position - workerPosition).CompareTo(Vector3.SqrMagnitude(b.visualPoint.position - workerPosition)) < 0; })
					.FirstOrDefault(a => { return a.IsFree; });
			}

			// Other unit types use the flipped comparison, so they get the free points in the
			// opposite distance order from workers.
			return workPoints
				.SortBy((a, b) => { return Vector3.SqrMagnitude(a.visualPoint.position - workerPosition).CompareTo(Vector3.SqrMagnitude(b.visualPoint.position - workerPosition)) > 0; })
				.FirstOrDefault(a => { return a.IsFree; });
		}

		#endregion
	}
}
