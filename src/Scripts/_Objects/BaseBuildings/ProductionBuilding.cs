/*
 * A building that periodically spawns one resource object at its spawn point, timed in game time.
 * By default it holds one product at a time: a new countdown starts only after the previous
 * product is gone.
 */
namespace TimeManagerEngine
{
	public class ProductionBuilding : BaseBuilding
	{
		public int productionTime = 15;

		/// <summary>
		/// -1 means no countdown is running; while ShouldProduce is false, the remaining time stays
		/// frozen rather than resetting.
		/// </summary>
		float timeToProduce = -1;
		BaseObject product;

		protected override void Update()
		{
			base.Update();

			if (!ShouldProduce())
			{
				return;
			}

			if (timeToProduce < 0)
			{
				timeToProduce = GetProductionTime();
			}

			// Example: with productionTime 15 and a gameDTime of 0.5 per frame, the product
			// appears after 30 frames.
			timeToProduce -= AppTimer.I.gameDTime;
			if (timeToProduce <= 0)
			{
				// Reset to -1 so the next countdown starts from the full time once ShouldProduce
				// allows it.
				timeToProduce = -1;
				product = ObjectsManager.I.CreateObject(GetResType(), this, transform.position + spawnPoint);
				Obstacle obstacle = product as Obstacle;
				if (obstacle != null)
				{
					obstacle.creator = ObjectType;
				}
				AudioManager.I.PlaySound(GetAudioClipId());
			}
		}

		protected virtual int GetProductionTime()
		{
			return productionTime;
		}

		protected virtual ObjectType GetResType()
		{
			// A mill gives food, a sawmill wood, a quarry stone, and any other building gems.
			if (IsMill)
			{
				return ObjectType.Res_Food;
			}
			if (IsSawmill)
			{
				return ObjectType.Res_Wood;
			}
			return IsQuarry ? ObjectType.Res_Stone : ObjectType.Res_Gem;
		}

		protected virtual bool ShouldProduce()
		{
			// Unity's null check is also true once the product is destroyed, which restarts
			// production.
			return product == null;
		}

		protected virtual AudioClipId GetAudioClipId()
		{
			if (IsMill)
			{
				return AudioClipId.sound_produce_food;
			}
			if (IsSawmill)
			{
				return AudioClipId.sound_produce_wood;
			}
			return IsQuarry ? AudioClipId.sound_produce_stone : AudioClipId.sound_produce_crystal;
		}
	}
}
