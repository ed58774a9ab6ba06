/*
 * Claw enemy type that inherits all of Gremlin's behaviour without change.
 */
using TimeManagerEngine;

namespace DDay
{
	public class DDClaw : Gremlin
	{
	}
}
