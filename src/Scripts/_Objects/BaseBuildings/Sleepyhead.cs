/*
 * A map object that only adds a renderer reference for a path blocker.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Sleepyhead : BaseMapObject
	{
		public Renderer renderer_pathBlocker;
	}
}
