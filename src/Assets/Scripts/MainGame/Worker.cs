namespace TimeManagerEngine
{
	public class Worker : Unit
	{
		public void DDRunToHouse()
		{
		}

		public void WaterHitFinished()
		{
		}

		public void Spawn_PickEffect()
		{
		}

		public void Spawn_HummerEffect()
		{
		}

		public void Spawn_AxeEffect()
		{
		}
	}
}
