namespace TimeManagerEngine
{
	public class ProductionBuilding : BaseBuilding
	{
		protected virtual int GetProductionTime()
		{
			return 0;
		}

		protected virtual ObjectType GetResType()
		{
			return ObjectType.Obj_None;
		}

		protected virtual bool ShouldProduce()
		{
			return false;
		}

		protected virtual AudioClipId GetAudioClipId()
		{
			return default(AudioClipId);
		}
	}
}
