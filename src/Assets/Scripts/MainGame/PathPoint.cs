/*
 * A node of a path: an id, a position and the objects standing on it. The point blocks movement if
 * any of those objects is blocking by the rules in IsBlocking.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class PathPoint
	{
		public int PointID;
		public Vector3 PointPosition;
		public List<BaseObject> PointObjects = new List<BaseObject>();

		public bool IsObstaclePoint
		{
			get { return PointObjects.Exists(IsBlocking); }
		}

		public bool IsActivatedPortalPoint
		{
			get { return PointObjects.Exists(a => a != null && a is Portal && (a as Portal).isActivated); }
		}

		public bool IsRepairedCablewayPoint
		{
			get { return PointObjects.Exists(a => a != null && a is Cableway && (a as Cableway).isRestore); }
		}

		/// <summary>
		/// The checks run in order. Null never blocks. An opened Obstacle does not block even if
		/// its flags would say otherwise. A portal blocks until it is activated, and a cableway
		/// blocks until it is restored. Anything else blocks if it is an Obstacle or has any of the
		/// obstacle, enemy, resource or bees flags.
		/// </summary>
		private static bool IsBlocking(BaseObject obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj is Obstacle && (obj as Obstacle).IsOpened)
			{
				return false;
			}
			if (obj is Portal)
			{
				return !(obj as Portal).isActivated;
			}
			if (obj is Cableway)
			{
				return !(obj as Cableway).isRestore;
			}
			return obj is Obstacle || obj.IsObstacle || obj.IsEnemyUnit || obj.IsResource || obj.IsObst_Bees;
		}
	}
}
