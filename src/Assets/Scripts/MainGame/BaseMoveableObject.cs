/*
 * Moves a game object along a path of graph points, one segment per frame, inside a coroutine.
 * GetPathToPoint asks the path graph for a route from the current ObjectPathPoint and replaces its
 * first entry with a point at the object's present position and PointID -1. StartRunToObject then
 * runs RunToObject on that path, stopping any earlier run first. During the run the coroutine
 * turns the model toward each next point, hands portal and cableway legs to those objects, and
 * waits at closed fern obstacles. It also updates ObjectPathPoint at each real point, and
 * isRunPaused, set by SetPause or by the obstacle wait, holds the loop. Animation goes through
 * PlayAnimation, whose virtual hooks let subclasses pick names, objects and sounds.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TimeManagerEngine;

namespace TimeManagerEngine
{
	public class BaseMoveableObject : BaseObject
	{
        [Header("BaseMoveableObject Fields")]
        public Transform modelTransfrom;
		public GameObject modelShadow;
		public Animator animator;

		/// <summary>
		/// Offset added to every path point position so moving objects sit on one z layer (500);
		/// only the z component is non-zero.
		/// </summary>
		public readonly static Vector3 WorkersLayer = new Vector3(0, 0, 500);
		
		protected static readonly float RunSpeed = 500;
		protected static readonly float DefaultAnimatorSpeed = 1.75f;
		public float DefaultSpeed = 1;

		/// <summary>
		/// Speed in world units per second of game time, picked by runtime type. Units scale the
		/// base 500 by the boost coefficient, MoveSpeedMetaCoef and DefaultSpeed, e.g. 500 × 1 ×
		/// 1.1 × 1 = 550. The three listed enemy types run at half or a quarter of 500, and
		/// anything else runs at 500.
		/// </summary>
		protected float curRunSpeed
		{
			get{
				if(this is Unit)
                {
					return RunSpeed * wqLocalSingletonBehaviour<BoostsManager>.I.MovementSpeedCoeff * MoveSpeedMetaCoef * DefaultSpeed;
                }
				else if(this is DDay.DDClaw)
                {
					return RunSpeed * 0.5f;
				}
				else if (this is Gremlin)
				{
					return RunSpeed * 0.5f;
				}
				else if (this is Wizard)
				{
					return RunSpeed * 0.25f;
				}
                else
                {
					return RunSpeed;
				}
					
			}
		}

		protected PathInfo curPath = new PathInfo();
		protected IEnumerator curRunCoroutine;
		[HideInInspector]
		public BaseObject target = null;

		public float MoveSpeedMetaCoef = 1;

		/// <summary>
		/// Stops every coroutine on this behaviour, not just the run, but only if a run was started
		/// at some point, since curRunCoroutine is never reset to null.
		/// </summary>
		public void Disable()
		{
			if(this.curRunCoroutine != null)
			{
				this.StopAllCoroutines();
			}
		}

		#region BaseObject
		private void Awake()
		{
		}

		protected virtual void Start()
		{
			// The road masters value is a percentage bonus: a stored 10 gives a coefficient of
			// 1.1.
			MoveSpeedMetaCoef = Player.I.MetaBuildingsData.RoadMastersBuilding[Player.I.CurrentRoadMastersBuilding] / 100f + 1;

			if (this is Unit)
			{
				// Scans every speed entry; if several match the unit type the last one wins, and
				// with no match DefaultSpeed keeps its inspector value.
				foreach (UnitSpeedStructure speed in UnitsDefaultSpeed.Instance.SpeedData.SpeedStructure)
				{
					if (speed.UnitId == (this as Unit).unitType)
					{
						DefaultSpeed = speed.UnitSpeed;
					}
				}
			}
			
			isRunPaused = false;
		}
		#endregion

		#region Path finding

		protected virtual PathInfo GetPathToObject(BaseObject obj)
		{
			return GetPathToPoint(obj.ObjectPathPoint);
		}

		/// <summary>
		/// The returned route starts at the object's current position instead of the graph's start
		/// point, and the rest comes from the graph. The graph must return at least two points,
		/// because path[0] is read after the start is removed.
		/// </summary>
		protected virtual PathInfo GetPathToPoint(PathPoint point)
		{
			var path = wqLocalSingletonBehaviour<PathGraph>.I.CalculatePath(ObjectPathPoint, point);
			path.RemoveAt(0);

			var curPnt = new PathPoint();
			// ID -1 marks a point that is not in the graph; RunToObject skips such points when it
			// updates ObjectPathPoint.
			curPnt.PointID = -1;
			var pos = transform.position;
			// Uses the z of the next graph point so that the first segment lies in the same plane
			// as the rest.
			pos.z = path[0].PointPosition.z;
			curPnt.PointPosition = pos;
			path.Insert(0, curPnt);

			return path;
		}

		#endregion

		#region Moving
		/// <summary>
		/// Only one run at a time: the previous run coroutine is stopped, so its callback never
		/// fires.
		/// </summary>
		protected void StartRunToObject(Action callback, PathInfo path, BaseObject obj)
		{
			if (this.curRunCoroutine != null)
			{
				StopCoroutine(curRunCoroutine);
			}
			this.curRunCoroutine = RunToObject(callback, path, obj);
			StartCoroutine(this.curRunCoroutine);
		}

        /// <summary>
        /// Walks the path until the object reaches the last point on the workers layer. It then
        /// calls the callback and, if a target object was given, takes over that object's path
        /// point. Subclasses chain patrols by passing a callback that starts the next run.
        /// </summary>
        protected IEnumerator RunToObject(Action callback, PathInfo path, BaseObject obj)
		{
			var direction = Vector3.zero;
			var endPos = Vector3.zero;
			var nextPos = Vector3.zero;
			bool isNextPnt = true;

			PlayAnimation(ActionType.Act_None);
			// Copies the path so that removing passed points doesn't change the caller's list,
			// such as curPath.
			path = new PathInfo(path);

			endPos = path[path.Count - 1].PointPosition + WorkersLayer;

			var dist = Vector3.Distance(this.transform.position, path[1].PointPosition + WorkersLayer);
			var totalDist = Vector3.Distance(path[0].PointPosition + WorkersLayer, path[1].PointPosition + WorkersLayer);

			// The first point is never a movement target. It only updates ObjectPathPoint when it
			// is a real graph point rather than the -1 start.
			if (path[0].PointID != -1)
			{
				ObjectPathPoint = path[0];
			}
			path.RemoveAt(0);

			isNextPnt = true;

            // The loop normally ends through the break below, which snaps the object onto endPos
            // once every point is consumed.
            while (this.transform.position != endPos)
			{
				yield return new WaitForEndOfFrame();

				// A paused run waits here each frame. The current segment direction is kept, so
				// movement resumes where it stopped.
				while(isRunPaused)
				{
					yield return new WaitForEndOfFrame();
				}

				if (isNextPnt)
				{
					isNextPnt = false;
					if(path.Count > 0)
					{
						// When the next point is an activated portal and the one after is not, the
						// portal takes over the transfer and the portal point is dropped. The
						// cableway check below follows the same rule.
						if(path.Count > 1 && path[0].IsActivatedPortalPoint && !path[1].IsActivatedPortalPoint)
						{
							var pointObj = path[0].PointObjects.FirstOrDefault(x => x.IsPortal) as Portal;
							if(pointObj != null)
							{
								pointObj.HandleMoveableObjectEnteredOtherPortal(this);
								path.RemoveAt(0);
							}
						}

						if (path.Count > 1 && path[0].IsRepairedCablewayPoint && !path[1].IsRepairedCablewayPoint)
						{
							var pointObj = path[0].PointObjects.FirstOrDefault(x => x.IsCableway) as Cableway;

							if (pointObj != null)
							{
								pointObj.HandleMoveableObjectEnteredOtherPortal(this);
								path.RemoveAt(0);
							}
						}
						
						// A closed fern stops anyone but a Fireman. Others idle, pause and wait in
						// CheckObstacleRemoved until it opens; a Fireman opens it and walks on.
						if(path[0].IsObstaclePoint)
						{
							var obstacle = path[0].PointObjects.Find(obstacle => obstacle.ObjectType == TimeManagerEngine.ObjectType.Obst_Fern01) as Obstacle;

							if(obstacle && !obstacle.IsOpened)
							{
								if (this is Fireman)
								{
									obstacle.FernOpened();
								}
                                else
                                {
									PlayAnimation(ActionType.Act_None, "idle");

									isRunPaused = true;
									// Yielding the started coroutine suspends this run until the
									// obstacle reports IsOpened, which also clears isRunPaused.
									yield return StartCoroutine(CheckObstacleRemoved(obstacle));
								}
                                
							}
						}

						nextPos = path[0].PointPosition + WorkersLayer;

						direction = nextPos - this.transform.position;
						if(path[0].PointID != -1)
						{
							ObjectPathPoint = path[0];
						}
						direction.Normalize();
						path.RemoveAt(0);
						// The heading is the angle between the direction and world up, mirrored
						// for leftward moves: moving right along x gives 90, left gives -90, up 0
						// and down 180.
						var rot = Mathf.Acos(Vector3.Dot(direction, Vector3.up)) * Mathf.Rad2Deg;
						if(direction.x < 0)
						{
							rot *= -1f;
						}
						modelTransfrom.localEulerAngles = new Vector3(0, rot, 0);
					}
                    else
                    {
						SetPosition(endPos);

						if (obj != null)
						{
							LookAt(obj.transform.position);
						}

						break;
                    }
				}

				// Moves by speed × game delta time, so a zero game delta leaves the object still.
				SetPosition(this.transform.position + direction * curRunSpeed * wqGlobalSingletonBehaviour<AppTimer>.I.gameDTime);
				// A segment ends once the object passes the next point on x or y in its direction
				// of travel, or when the direction is zero. Overshoot is kept, and the next
				// direction is measured from the overshot position.
				if(((direction.x > 0 && this.transform.position.x > nextPos.x) || (direction.x < 0 && this.transform.position.x < nextPos.x))
					|| ((direction.y > 0 && this.transform.position.y > nextPos.y) || (direction.y < 0 && this.transform.position.y < nextPos.y))
					|| (Mathf.Approximately(direction.x, 0) && Mathf.Approximately(direction.y, 0)))
				{
					isNextPnt = true;
				}
			}

			if(callback != null)
            {
				callback();
            }

			// A target with a real path point becomes this object's path point, so that later path
			// searches start there.
			if(obj != null && obj.ObjectPathPoint.PointID != -1)
			{
				ObjectPathPoint = obj.ObjectPathPoint;
			}

			isRunContinued = false;
        }

        /// <summary>
        /// Turns the model toward a world position with the same angle rule as RunToObject, after
        /// moving the target onto the workers layer z.
        /// </summary>
        protected void LookAt(Vector3 pos)
        {
			pos.z = WorkersLayer.z;

			var dir = pos - transform.position;
			dir.Normalize();
			var rot = Mathf.Acos(Vector3.Dot(dir, Vector3.up)) * Mathf.Rad2Deg;
			if(dir.x < 0)
			{
				rot *= -1f;
			}
			
			modelTransfrom.localEulerAngles = new Vector3(0, rot, 0);
		}

		/// <summary>
		/// All run movement goes through here, so subclasses can override it to add side effects.
		/// </summary>
		protected virtual void SetPosition(Vector3 pos)
		{
			transform.position = pos;
		}

		protected bool isRunPaused = false;
		protected bool isRunContinued = false;


		/// <summary>
		/// Polls each frame until the obstacle opens, then clears the pause and restarts the
		/// default run animation.
		/// </summary>
		IEnumerator CheckObstacleRemoved(Obstacle targetObstacle)
		{
			while(!targetObstacle.IsOpened)
			{
				yield return null;
			}

			isRunPaused = false;
			PlayAnimation(ActionType.Act_None);
		}

		#endregion

		#region Animation
		public void SetVisibleCharacterModel(bool val)
        {
			modelTransfrom.gameObject.SetActive(val);
			modelShadow.SetActive(val);
		}

		public void SetPause(bool paused)
        {
			isRunPaused = paused;
		}

		/// <summary>
		/// The reset runs before the virtual name lookup so that the lookup can enable new related
		/// objects; a null name becomes "Run" by default.
		/// </summary>
		protected virtual void PlayAnimation(ActionType action, string animName = null)
		{
			ResetAnimationRelatedObjects();
			animName = GetAnimationNameAndEnableObjects(action, animName);

			animator.speed = GetAnimationSpeed(animName);
			animator.Play(animName);

			CallSoundAccordingToAnimation(animName);
		}

		public float GetAnimationSpeed(string animName)
		{
			// Builds the same full-path hash the animator reports, e.g. "Run" becomes the hash of
			// "Base Layer.Run".
			return GetAnimationSpeed(Animator.StringToHash("Base Layer." + animName));
		}

		public float GetAnimationSpeed(AnimatorStateInfo anim)
		{
			return GetAnimationSpeed(anim.fullPathHash);
		}

		/// <summary>
		/// Units use the base speed of 1.75 for idle and scale it like curRunSpeed for Run (1.75 ×
		/// boost × meta × DefaultSpeed). Any other clip plays at 1.75 × the work speed boost.
		/// Everything else always gets 1.75. The method also reloads DefaultSpeed from the speed
		/// table.
		/// </summary>
		public virtual float GetAnimationSpeed(int animNameHash)
		{
			if(this is Unit)
			{
				foreach (UnitSpeedStructure speed in UnitsDefaultSpeed.Instance.SpeedData.SpeedStructure)
				{
					if (speed.UnitId == (this as Unit).unitType)
					{
						DefaultSpeed = speed.UnitSpeed;
					}
				}
				if (animNameHash == Animator.StringToHash("Base Layer.Run"))
					return DefaultAnimatorSpeed * wqLocalSingletonBehaviour<BoostsManager>.I.MovementSpeedCoeff * MoveSpeedMetaCoef * DefaultSpeed;
				else if(animNameHash == Animator.StringToHash("Base Layer.idle"))
					return DefaultAnimatorSpeed;
				else
					return DefaultAnimatorSpeed * wqLocalSingletonBehaviour<BoostsManager>.I.WorkSpeedCoeff;
			}
			else
			{
				return DefaultAnimatorSpeed;
			}
		}

		public void ContinueRunAnimation()
        {
			isRunContinued = true;
		}
		protected virtual string GetAnimationNameAndEnableObjects(ActionType action, string animName = null)
		{
			if(string.IsNullOrEmpty(animName))
			{
				animName = "Run";
			}

			return animName;
		}

		protected virtual void CallSoundAccordingToAnimation(string animName)
        {

        }

		protected virtual void ResetAnimationRelatedObjects()
		{
			
		}
		#endregion
	}
}
