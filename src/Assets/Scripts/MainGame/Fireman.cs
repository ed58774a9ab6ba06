/*
 * Fireman variant of Worker that handles enemies as well as map objects. On departure it freezes
 * or prepares the target. On arrival it hands map objects to the normal Worker work and enemy
 * units to the enemy, and it fights anything else directly. Fights last for the action's time and
 * end with the enemy removed and the fireman sent home.
 */
using System.Collections;

namespace TimeManagerEngine
{
	public class Fireman : Worker
	{
		private const string kFightAnimationName = "Fight";

		/// <summary>
		/// Enemy units are told to prepare, and other moving targets are paused, so the target
		/// holds still while the route is followed. The base call then reserves the work point and
		/// starts the run.
		/// </summary>
		public override void StartRunToWorkObject(BaseObject obj)
		{
			EnemyUnit enemy = obj as EnemyUnit;
			if (enemy != null)
			{
				enemy.PrepareForFireman();
			}
			else if (obj is BaseMoveableObject)
			{
				(obj as BaseMoveableObject).SetPause(true);
			}

			base.StartRunToWorkObject(obj);
		}

		protected override void OnWorkObjectReached()
		{
			if (target is BaseMapObject)
			{
				base.OnWorkObjectReached();
				return;
			}

			// Reports the arrival before the fight starts, in the same order Worker uses for its
			// work.
			ActionsQueueManager.I.WorkerArrived(this, currentAction, target);

			EnemyUnit enemy = target as EnemyUnit;
			if (enemy != null)
			{
				enemy.FiremanReached(this);
			}
			else
			{
				StartCoroutine(Fight(target));
			}
		}

		public void OnEnemyUnitReached(EnemyUnit enemy)
		{
			LookAt(enemy.transform.position);
			StartCoroutine(Fight(enemy));
		}

		IEnumerator Fight(BaseObject enemy)
		{
			PlayAnimation(currentAction, kFightAnimationName);

			// Duration is the action time divided by the work-speed boost. For example, 6 / 2 = 3
			// seconds, counted down in game time.
			float time = GameConsts.GetActionTime(currentAction) / BoostsManager.I.WorkSpeedCoeff;
			while (time > 0)
			{
				yield return null;
				time -= AppTimer.I.gameDTime;
			}

			ActionsQueueManager.I.WorkerFinishedWork(this, currentAction, enemy);

			// Enemy units stop attacking and run off to die; any other target is de-initialised
			// and reported destroyed to EnemyManager.
			EnemyUnit enemyUnit = enemy as EnemyUnit;
			if (enemyUnit != null)
			{
				enemyUnit.StopAttack();
				enemyUnit.RunToDie();
			}
			else
			{
				enemy.DeInit(true);
				EnemyManager.I.HandleEnemyDestroyed(enemy, true);
			}

			DDRunToHouse();
		}
	}
}
