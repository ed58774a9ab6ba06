/*
 * Worker that performs map-object actions. Unit's run ends in OnWorkObjectReached, which starts
 * the Work coroutine. Work plays an animation and waits, then reports completion to the object and
 * the queue manager. Afterwards the worker walks back to its house and is deactivated on arrival.
 * The effect spawners use the work point reserved when the run started.
 */
using System;
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
	public class Worker : Unit
	{
		[HideInInspector]
		public House house;

		public void DDRunToHouse()
		{
			// Stopping all coroutines ends any Work or Fight loop still running before the walk
			// home starts.
			StopAllCoroutines();
			curPath = GetPathToObject(house);
			StartRunToObject(() => gameObject.SetActive(false), curPath, house);
		}

		public void WaterHitFinished()
		{
		}

		public void Spawn_PickEffect()
		{
			// All three spawners place their effect at the reserved work point, so workPoint must
			// already be set.
			EffectManager.I.CreateEffect(EffectType.kEffect_StoneDestruction, workPoint.visualPoint.position, null, true);
		}

		public void Spawn_HummerEffect()
		{
			EffectManager.I.CreateEffect(EffectType.kEffect_WorkSpark, workPoint.visualPoint.position, null, true);
		}

		public void Spawn_AxeEffect()
		{
			EffectManager.I.CreateEffect(EffectType.kEffect_WoodDestruction, workPoint.visualPoint.position, null, true);
		}

		protected override void OnWorkObjectReached()
		{
			// The target must be a BaseMapObject; the object is told first, then the queue
			// manager, then work starts.
			BaseMapObject obj = target as BaseMapObject;
			obj.WorkerArrived(this);
			ActionsQueueManager.I.WorkerArrived(this, currentAction, obj);
			StartCoroutine(Work(obj));
		}

		IEnumerator Work(BaseMapObject obj)
		{
			PlayAnimation(currentAction);

			float time = GameConsts.GetActionTime(currentAction) / BoostsManager.I.WorkSpeedCoeff;
			// There are two ways to end. If the object has its own animation, the loop waits for
			// needToStopWork. Otherwise it counts game time down to zero, for example 6 / 2 = 3
			// seconds at a boost of 2. The panel shows the remaining time on each frame.
			while (objectToWorkHaveAnimation ? !needToStopWork : time > 0)
			{
				if (currWorkPanel != null)
				{
					currWorkPanel.UpdateTimer(TimeSpan.FromSeconds(time));
				}
				yield return null;
				time -= AppTimer.I.gameDTime;
			}
			// The flag is cleared so the next job does not end on its first check.
			needToStopWork = false;

			obj.WorkFinished(this, currentAction);
			ActionsQueueManager.I.WorkerFinishedWork(this, currentAction, obj);
			DDRunToHouse();
		}

		protected override string GetAnimationNameAndEnableObjects(ActionType action, string animName = null)
		{
			// An explicit name is kept. Otherwise Take is used for taking resources, Axe for
			// removing wood obstacles and Pick for other obstacles, and Hummer for building or
			// upgrading. Any other action passes no name to the base method.
			if (string.IsNullOrEmpty(animName))
			{
				if (action == ActionType.Act_Res_Take)
				{
					animName = "Take";
				}
				else if (action == ActionType.Act_Obst_Remove)
				{
					animName = GameConsts.IsObst_Wood(target.ObjectType) ? "Axe" : "Pick";
				}
				else if (action == ActionType.Act_Obj_Build || action == ActionType.Act_Obj_Upgrade)
				{
					animName = "Hummer";
				}
			}
			return base.GetAnimationNameAndEnableObjects(action, animName);
		}
	}
}
