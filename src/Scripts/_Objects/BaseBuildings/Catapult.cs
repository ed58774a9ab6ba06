namespace TimeManagerEngine
{
	public class Catapult : BaseMapObject
	{
		public static Catapult FindCatapult(BaseObject obj)
		{
			return null;
		}

		public void DowngradeHP()
		{
		}
	}
}
