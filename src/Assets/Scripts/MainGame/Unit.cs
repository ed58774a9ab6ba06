/*
 * Base for units that walk to an object and work there.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Unit : BaseMoveableObject
	{
		[Header("Unit Fields")]
		public ResourceType unitType;

		[HideInInspector]
		public ActionType currentAction;
		[HideInInspector]
		public WorkPoint workPoint;
		[HideInInspector]
		public WorkPanel currWorkPanel;
		[HideInInspector]
		public bool needToStopWork;
		[HideInInspector]
		public bool objectToWorkHaveAnimation;

		public virtual void StartRunToWorkObject(BaseObject obj)
		{
			target = obj;
			// Reserves the closest free work point for this unit type by making this unit its
			// worker; the code expects such a point to exist.
			workPoint = obj.GetClosestFreeWorkPoint(transform.position, unitType);
			workPoint.CurrentWorker = this;

			curPath = GetPathToObject(obj);
			// Adds a final point with id -1 at the work point's visual position, so the unit ends
			// on its work spot and not at the object itself.
			PathPoint point = new PathPoint();
			point.PointID = -1;
			point.PointPosition = workPoint.visualPoint.position;
			curPath.Add(point);

			StartRunToObject(OnWorkObjectReached, curPath, obj);
		}

		protected virtual void OnWorkObjectReached()
		{
		}

		protected void HandleGameTimeScaleChanged(float scale)
		{
			if (animator == null)
			{
				return;
			}

			// Multiplies the current state's animation speed by the game time scale, for example
			// 1.2 * 0.5 = 0.6. Nothing happens if there is no animator.
			animator.speed = GetAnimationSpeed(animator.GetCurrentAnimatorStateInfo(0)) * scale;
		}
	}
}
