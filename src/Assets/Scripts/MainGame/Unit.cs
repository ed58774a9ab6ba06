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

		public void StartRunToWorkObject(BaseObject obj)
		{
		}

		protected virtual void OnWorkObjectReached()
		{
		}

		protected void HandleGameTimeScaleChanged(float scale)
		{
		}
	}
}
