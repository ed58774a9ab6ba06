namespace TimeManagerEngine
{
	public class Fireman : Unit
	{
		public void OnEnemyUnitReached(EnemyUnit enemy)
		{
		}
	}
}
