/*
 * Wizard type adding nothing to BaseMoveableObject; unlike Fireman it is not a Worker.
 */
namespace TimeManagerEngine
{
	public class Wizard : BaseMoveableObject
	{
	}
}
