/*
 * A list of path points with a travel length and an obstacle check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class PathInfo : List<PathPoint>
	{
		public const float HEX_SIZE = 64f;

		private bool isLengthSet;
		private float lengthSet;

		public PathInfo()
		{
		}

		public PathInfo(PathInfo other) : base(other)
		{
			isLengthSet = other.isLengthSet;
			lengthSet = other.lengthSet;
		}

		/// <summary>
		/// Unless a length has been set, this sums the straight distances between consecutive
		/// points. For example, (0,0,0) to (3,4,0) to (3,4,12) gives 5 + 12 = 17. Once set, the
		/// stored value is returned from then on, and the copy constructor keeps it.
		/// </summary>
		public float length
		{
			get
			{
				if (isLengthSet)
				{
					return lengthSet;
				}

				float sum = 0f;
				for (int i = 1; i < Count; i++)
				{
					sum += Vector3.Distance(this[i - 1].PointPosition, this[i].PointPosition);
				}
				return sum;
			}
			set
			{
				isLengthSet = true;
				lengthSet = value;
			}
		}

		public bool ContainsObstacle
		{
			get
			{
				// Stops before the last point, so a blocker at the destination does not count; an
				// empty or one-point path returns false.
				for (int i = 0; i < Count - 1; i++)
				{
					if (this[i].IsObstaclePoint)
					{
						return true;
					}
				}
				return false;
			}
		}
	}
}
