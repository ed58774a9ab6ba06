namespace TimeManagerEngine
{
	public class Gremlin : BaseMoveableObject
	{
	}
}
