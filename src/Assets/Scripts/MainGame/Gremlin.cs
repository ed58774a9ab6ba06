/*
 * Enemy that patrols the points of its path from info. Each arrival calls RunToNextPoint again, so
 * the walk never ends on its own. A path whose last point equals its first loops around; any other
 * path reverses at each end. Clicks on its UI item select it in GameLogicManager while it is
 * enabled.
 */
using System.Collections.Generic;

namespace TimeManagerEngine
{
	public class Gremlin : BaseMoveableObject
	{
		public EnemyManager.EnemyInfo info;

		private int curPathPointInd;
		private int pathDeltaInd = 1;

		protected override void Start()
		{
			base.Start();
			RunToNextPoint();
		}

		/// <summary>
		/// The handler is attached only while enabled and removed in OnDisable, so uiItem must be
		/// set by then.
		/// </summary>
		private void OnEnable()
		{
			uiItem.OnClick += HandleOnClick;
		}

		private void OnDisable()
		{
			uiItem.OnClick -= HandleOnClick;
		}

		private void HandleOnClick()
		{
			GameLogicManager.I.SelectObject(this);
		}

		private void RunToNextPoint()
		{
			List<EnemyManager.EnemyPathPoint> points = info.path.points;
			ObjectPathPoint = points[curPathPointInd].point;

			// With points A,B,C,A the walk loops A,B,C,A,B and so on: at the last index the index
			// resets to 0 and then steps to 1. With A,B,C the direction flips at each end, giving
			// A,B,C,B,A,B.
			if (curPathPointInd + pathDeltaInd == points.Count && points[points.Count - 1].point == points[0].point)
			{
				curPathPointInd = 0;
			}
			else if (curPathPointInd + pathDeltaInd == points.Count || curPathPointInd + pathDeltaInd < 0)
			{
				pathDeltaInd *= -1;
			}
			curPathPointInd += pathDeltaInd;

			curPath = GetPathToPoint(points[curPathPointInd].point);
			StartRunToObject(RunToNextPoint, curPath, null);
		}
	}
}
