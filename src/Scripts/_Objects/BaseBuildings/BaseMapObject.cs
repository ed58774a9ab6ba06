/*
 * Gives every map object hover info panels, click selection and a shared work cycle. Workers call
 * WorkerArrived as they reach work points. When all neededWorkers have arrived, or at once for
 * catapulted objects, the cycle starts: an animation, a loop effect and a floating work panel. The
 * animation's finish flags the workers to stop, and each worker then calls WorkFinished. Only the
 * last arrived worker's call closes the cycle, ending the effect and destroying the panel. Work
 * panels from all instances sit in one static list so overlapping ones can be nudged apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TimeManagerEngine
{
	public class BaseMapObject : BaseObject
	{
		/// <summary>
		/// Points whose workers have arrived in the current cycle, used to place the work panel at
		/// their centre; cleared when the cycle closes.
		/// </summary>
		List<WorkPoint> arrivedPoints = new List<WorkPoint>();
		/// <summary>
		/// Shared by all instances. Any object's Init clears it for everyone.
		/// </summary>
		static List<WorkPanel> workPanels = new List<WorkPanel>();

		[Header("BaseMapObject Fields")]

		public Transform workPointParent;
		public List<WorkPoint> workPoints;
		
		public bool showWorkPoints = false;

		[Range(0.1f, 2)]
		[SerializeField]
		float workpointsSize = 1f;

		[SerializeField]
		[HideInInspector]
		float currentWorkPointsSize = 1f;

		public BuildingAnimation workAnim;
		public BuildingAnimationAnimator workAnimator;

		protected bool isNeedShowInfo = false;
		protected bool isInfoShowed = false;
		protected float showInfoDelay = 0.5f;
		protected float currShowInfoDelay;

		WorkPanel currWorkPanel;

		public event Action workFinished_event;

		public int neededWorkers { get; set; }

		bool m_IsInTaskQueue;

		public bool IsInTaskQueue
		{
			get
			{
				return m_IsInTaskQueue;
			}
		}

		tk2dCamera _camera;

		/// <summary>
		/// False while neededWorkers is 0. With neededWorkers 2 and one arrived worker it is false,
		/// and with both arrived it is true.
		/// </summary>
		public bool IsAllWorkersArrived { get { return neededWorkers == 0 ? false : workPoints.Count(a => a.isWorkerArrived) == neededWorkers; } }

		public override void Init(ObjectType objType)
		{
			base.Init(objType);

			workPanels.Clear();
			_camera = FindObjectOfType<tk2dCamera>();
		}

		[ExecuteInEditMode]
		protected override void OnDrawGizmos()
		{
			base.OnDrawGizmos();

			if(showWorkPoints)
			{
				var prevCol = Gizmos.color;
				Gizmos.color = Color.blue;
				Gizmos.DrawSphere(workPoints[0].visualPoint.parent.position, 10);

				Gizmos.color = Color.green;
				for(int i = 0; i < workPoints.Count; i++)
				{
					Gizmos.DrawSphere(workPoints[i].visualPoint.position, 10);
				}
			}
		}

		void OnValidate()
		{
			if(workPointParent == null && workPoints.Count > 0 && workPoints[0] != null && workPoints[0].visualPoint != null)
			{
				workPointParent = workPoints[0].visualPoint.parent;
			}

			// Applies the inspector slider to the work point parent's scale only when it differs
			// from the last applied size, so unchanged values do not rescale.
			if(workPointParent && !Mathf.Approximately(currentWorkPointsSize, workpointsSize))
			{
				currentWorkPointsSize = workPointParent.localScale.x;
				workPointParent.localScale = Vector3.one * workpointsSize;
				currentWorkPointsSize = workpointsSize;
			}
		}

		/// <summary>
		/// Subscribed here and removed in OnDisable so re-enabling does not stack duplicate
		/// handlers.
		/// </summary>
		void OnEnable()
		{
			uiItem.OnClick += HandleOnClick;

			uiItem.OnHoverOver += HandleOnHoverOver;
			uiItem.OnHoverOut += HandleOnHoverOut;
		}

		void OnDisable()
		{
			uiItem.OnClick -= HandleOnClick;

			uiItem.OnHoverOver -= HandleOnHoverOver;
			uiItem.OnHoverOut -= HandleOnHoverOut;
		}

		protected virtual void Update()
		{		
			UpdateInfoPanel();
		}

		void HandleOnClick()
		{
			GameLogicManager.I.SelectObject(this);
			isNeedShowInfo = false;

			// Each click flips the flag, so a second click on the same object turns it back off.
			m_IsInTaskQueue = !m_IsInTaskQueue;
		}

		void HandleOnHoverOver()
		{
			currShowInfoDelay = 0;
			isNeedShowInfo = true;
		}

		void HandleOnHoverOut()
		{
			isNeedShowInfo = false;
		}

		/// <summary>
		/// Hover time accumulates only while no queued or running action targets this object. With
		/// gameDTime 0.25 the panel appears on the second frame (0.5 &gt;= 0.5). Halls use their
		/// own panel; leaving hover hides whichever was shown.
		/// </summary>
		void UpdateInfoPanel()
		{
			if(isNeedShowInfo && !isInfoShowed && ActionPanelsManager.I.IsCanShowInfo(this) &&
			   !ActionsQueueManager.I.actionsQueue.Any(x => x.target.Equals(this)) &&
			   !ActionsQueueManager.I.actionsInProgress.Any(x => x.target.Equals(this)))
			{			
				currShowInfoDelay += AppTimer.I.gameDTime;

				if(currShowInfoDelay >= showInfoDelay)
				{
					if(ObjectType == ObjectType.Obj_Hall)
					{
						(this as Hall).ShowInfoPanel();
					}
					else
					{
						InfoPanelManager.I.ShowInfoPanel(this);
					}

					isInfoShowed = true;
				}
			}
			else if(!isNeedShowInfo && isInfoShowed)
			{
				HideInfoPanel();
			}
		}

		void HideInfoPanel()
		{
			if(ObjectType == ObjectType.Obj_Hall)
			{
				(this as Hall).HideInfoPanel();
			}
			else
			{
				InfoPanelManager.I.HideInfoPanel();
			}

			isInfoShowed = false;
			isNeedShowInfo = false;
		}

		/// <summary>
		/// Single pass over neighbours in list order only. If two panels are within 200 units and
		/// their y gap is at most 50, the higher one moves up by gap + 10; for y 100 and 130 the
		/// second moves to 170.
		/// </summary>
		void CheckPanelsIntersection()
		{
			if(workPanels.Count < 2)
			{
				return;
			}

			for(int i = 0; i < workPanels.Count - 1; i++)
			{
				if(Vector3.Distance(workPanels[i].transform.position, workPanels[i + 1].transform.position) <= 200)
				{	
					float yDistance = Mathf.Abs(Mathf.Abs(workPanels[i].transform.position.y) - Mathf.Abs(workPanels[i + 1].transform.position.y));
					if(yDistance > 50) { continue; }

					if(workPanels[i].transform.position.y >= workPanels[i + 1].transform.position.y)
					{
						workPanels[i].transform.position += new Vector3(0, yDistance + 10, 0);
					}
					else
					{
						workPanels[i + 1].transform.position += new Vector3(0, yDistance + 10, 0);
					}
				}
			}
		}


		#region Work points

		public void WorkerArrived(Unit worker)
		{
			worker.workPoint.isWorkerArrived = true;
			// Set only for the work action with a work animation whose repeatCount is not -1.
			worker.objectToWorkHaveAnimation = worker.currentAction == ActionType.Act_Obj_Work && workAnim != null && workAnim.repeatCount != -1; 

			if(workAnimator != null && worker.currentAction == ActionType.Act_Obj_Work)
			{
				// The animator takes precedence over workAnim. Playback and the finish
				// subscription happen only once the last needed worker arrives, or on the first
				// worker for catapulted objects.
				if(IsAllWorkersArrived || IsCatapultedObjects)
				{
					workAnimator.Play();
					workAnimator.event_finished += OnWorkAnimFinished;
				}
			}

			else if(workAnim != null && worker.currentAction == ActionType.Act_Obj_Work)
			{
				if(IsAllWorkersArrived || IsCatapultedObjects)
				{
					workAnim.Play();
					workAnim.event_finished += OnWorkAnimFinished;
				}
			}

			arrivedPoints.Add(worker.workPoint);

			if(IsAllWorkersArrived || IsCatapultedObjects)
			{
				ObjectsManager.I.HandleWorkStarted(this, currentAction_passive);

				if(!IsCatapultedObjects)
				{
					Create_StartWorkEffect();
				}

				// Panels appear only for actions longer than 1 and never for firemen. The position
				// is the centre of the arrived points plus the panel offset and 80 up, clamped to
				// the native resolution with a 200 margin top and bottom. For native 1024x768, y
				// stays within -184..184.
				if(GameConsts.GetActionTime(worker.currentAction) > 1 && worker.unitType != ResourceType.Res_Fireman)
				{
					var pos = CenterOfPoints(arrivedPoints);
					pos += ActionPanelsManager.I.PanelOffset + new Vector3(0, 80, 0);
					pos.z = ActionPanelsManager.I.panelsContainer.transform.position.z;

					if(_camera == null)
					{
						_camera = FindObjectOfType<tk2dCamera>();
					}

					float resolution = _camera.TargetResolution.x / _camera.TargetResolution.y;
					if(resolution > 1.76 && resolution < 1.78 && _camera != null)
					{
						pos.x = Mathf.Clamp(pos.x, -_camera.NativeResolution.x / 2, _camera.NativeResolution.x / 2);
						pos.y = Mathf.Clamp(pos.y, (-_camera.NativeResolution.y / 2) + 200, (_camera.NativeResolution.y / 2) - 200);
					}
					else
					{
						pos.x = Mathf.Clamp(pos.x, -_camera.NativeResolution.x / 2, _camera.NativeResolution.x / 2);
						pos.y = Mathf.Clamp(pos.y, (-_camera.NativeResolution.y / 2) + 200, (_camera.NativeResolution.y / 2) - 200);
					}

					// Reuses this object's panel across cycles; only a newly created panel is
					// added to the shared list.
					if(currWorkPanel == null)
					{
						currWorkPanel = UnityEngine.Object.Instantiate(ActionPanelsManager.I.workPanel, pos, Quaternion.identity).GetComponent<WorkPanel>();
						workPanels.Add(currWorkPanel);
					}
					else
					{
						currWorkPanel.transform.position = pos;
						currWorkPanel.gameObject.SetActive(true);
					}

					worker.currWorkPanel = currWorkPanel;
					currWorkPanel.gameObject.SetActive(true);

					CheckPanelsIntersection();
				}
			}			
		}

		/// <summary>
		/// Flags every worker on a point to stop, then unsubscribes so the handler fires once per
		/// play.
		/// </summary>
		protected virtual void OnWorkAnimFinished(BuildingAnimationAnimator obj)
		{
			workPoints
				.Where(a => a.CurrentWorker != null)
				.Do(a => { a.CurrentWorker.needToStopWork = true; });

			workAnimator.event_finished -= OnWorkAnimFinished;
		}

		protected virtual void OnWorkAnimFinished(BuildingAnimation obj)
		{
			workPoints
				.Where(a => a.CurrentWorker != null)
				.Do(a => { a.CurrentWorker.needToStopWork = true; });

			workAnim.event_finished -= OnWorkAnimFinished;
		}

		public virtual void WorkFinished(Unit worker, ActionType action)
		{
			// Reads as (exactly one arrived worker and it is this worker) or catapulted, so only
			// the last worker to leave closes the cycle. This runs before the worker's point is
			// cleared, because the count includes this worker.
			if(workPoints.Count(a => a.CurrentWorker != null && a.isWorkerArrived) == 1 && workPoints.FirstOrDefault(a => a.CurrentWorker != null && a.isWorkerArrived).CurrentWorker == worker || IsCatapultedObjects)
			{
				neededWorkers = 0;

				if(IsCatapultedObjects)
				{
					Catapult.FindCatapult(this).DowngradeHP();
				}
					
				ObjectsManager.I.HandleWorkFinished(this, action);			
				uiItem.enabled = true;

				Create_EndWorkEffect();

				if(currWorkPanel != null)
				{
					currWorkPanel.gameObject.SetActive(false);

					workPanels.Remove(currWorkPanel);
					Destroy(currWorkPanel.gameObject);
					currWorkPanel = null;
				}

				arrivedPoints.Clear();
			}

			// Done for every worker. Clearing CurrentWorker also resets isWorkerArrived, which
			// lowers the count for the next caller.
			worker.workPoint.CurrentWorker = null;

			if(isInfoShowed)
			{
				HideInfoPanel();
			}

			if(workFinished_event != null)
			{
				workFinished_event();
			}
		}

		/// <summary>
		/// Removes only the work panel; arrived points and neededWorkers are left as they are.
		/// </summary>
		public void WorkCanseled()
		{
			if(currWorkPanel != null)
			{
				currWorkPanel.gameObject.SetActive(false);

				workPanels.Remove(currWorkPanel);
				Destroy(currWorkPanel.gameObject);
				currWorkPanel = null;
			}
		}

		public override WorkPoint GetClosestFreeWorkPoint(Vector3 workerPosition, ResourceType unitType = ResourceType.Res_Worker)
		{
			return workPoints
				.SortBy((a, b) => { return Vector3.SqrMagnitude(a.visualPoint.position - workerPosition).CompareTo(Vector3.SqrMagnitude(b.visualPoint.position - workerPosition)) < 0; })
				.FirstOrDefault(a => { return a.IsFree; });
		}

		/// <summary>
		/// Averages positions; for (0,0,0) and (100,50,0) it returns (50,25,0). WorkerArrived
		/// always calls it after adding a point, so the list is not empty there.
		/// </summary>
		Vector3 CenterOfPoints(List<WorkPoint> points)
		{
			Vector3 sum = Vector3.zero;
			float sumPoints = 0;
			foreach(var point in points)
			{
				sum += point.visualPoint.transform.position;
				sumPoints++;
			}

			return sum / sumPoints;
		}

		#endregion


		#region Effects

		protected Vector3 effectPos = Vector3.zero;
		protected EffectBase effect;

		bool highlightIsInProgress = false;

		/// <summary>
		/// Ignored while a highlight is already running, so scales never stack.
		/// </summary>
		public void SmoothHighlight(float deltaScale = 0.5f, float time = 0.5f)
		{
			if(highlightIsInProgress)
			{
				return;
			}

			StartCoroutine(coroutine_SmoothHighlight(deltaScale, time));
		}

		/// <summary>
		/// Defaults give 50 ticks of 0.01 scale each. The pre-increment grows the scale on ticks
		/// 1-24 and shrinks it on 25-50, and the final assignment restores the exact starting
		/// scale.
		/// </summary>
		System.Collections.IEnumerator coroutine_SmoothHighlight(float deltaScale, float time)
		{
			highlightIsInProgress = true;

			Vector3 startScale = transform.localScale;

			float deltaTime_oneTick = 0.01f;
			int totalTicksCount = (int)(time / deltaTime_oneTick);
			Vector3 deltaScale_oneTick = new Vector3(deltaScale / totalTicksCount, deltaScale / totalTicksCount, deltaScale / totalTicksCount);
			
			int passedTicksCount = 0;
			while(passedTicksCount < totalTicksCount)
			{	
				if(++passedTicksCount < totalTicksCount / 2)
				{
					transform.localScale += deltaScale_oneTick;
				}
				else
				{
					transform.localScale -= deltaScale_oneTick;
				}

				yield return new WaitForSeconds(deltaTime_oneTick);
			}

			transform.localScale = startScale;

			highlightIsInProgress = false;
		}

		/// <summary>
		/// Castles return before effect is cleared, and trees clear it without starting a loop.
		/// Only building, upgrading or removing stone, pit or wood obstacles starts the loop
		/// effect, 40 units off along z.
		/// </summary>
		void Create_StartWorkEffect()
		{
			if (ObjectType == ObjectType.Obj_Castle)
			{
				return;
			}

			effect = null;

			if (ObjectType == ObjectType.Obj_MagicTree || ObjectType == ObjectType.Obj_GardenTree || ObjectType == ObjectType.Obj_DeadTree)
			{
				return;
			}

			if (currentAction_passive == ActionType.Act_Obj_Build || 
				(currentAction_passive == ActionType.Act_Obj_Upgrade) ||
				(currentAction_passive == ActionType.Act_Obst_Remove &&
				((ObjectType >= ObjectType.Obst_Stone01 && ObjectType <= ObjectType.Obst_Stone03) ||
				(GameConsts.IsObst_Stone(ObjectType) || GameConsts.IsObst_Pit(ObjectType) || GameConsts.IsObst_Wood(ObjectType)))))
			{
				effectPos = transform.position;
				effectPos.z = effectPos.z - 40;

				effect = EffectManager.I.CreateEffect(EffectType.kEffect_BuildingLoop, effectPos, null, true);
			}
		}

		/// <summary>
		/// Does nothing unless a loop effect was started. Build and obstacle removal then play the
		/// end burst, also at a linked portal's partner. Upgrades play the level-up effect instead.
		/// </summary>
		void Create_EndWorkEffect()
		{
			if (effect == null)
			{
				return;
			}

			if (ObjectType == ObjectType.Obj_Castle)
			{
				return;
			}

			effect.Stop();
			effect = null;

			effectPos = transform.position;
			effectPos.z = effectPos.z - 40;

			if (currentAction_passive == ActionType.Act_Obj_Build || 
				(currentAction_passive == ActionType.Act_Obst_Remove &&
				((ObjectType >= ObjectType.Obst_Stone01 && ObjectType <= ObjectType.Obst_Stone03) ||
				(GameConsts.IsObst_Stone(ObjectType) || GameConsts.IsObst_Pit(ObjectType) || GameConsts.IsObst_Wood(ObjectType)))))
			{
				EffectManager.I.CreateEffect(EffectType.kEffect_BuildingEnd, effectPos, null, true);

				if (GameConsts.IsPortal(ObjectType) && this is Portal)
				{
					if((this as Portal).otherPortal)
					{
						Vector3 pos = (this as Portal).otherPortal.transform.position;
						EffectManager.I.CreateEffect(EffectType.kEffect_BuildingEnd, pos, null, true);
					}
				}
			}
			else if (currentAction_passive == ActionType.Act_Obj_Upgrade)
			{
				EffectManager.I.CreateEffect(EffectType.kEffect_BuildingLevelUp, effectPos, null, true);
			}
		}
		#endregion
	}


	[Serializable]
	public class WorkPoint
	{
		public Transform visualPoint;

		Unit currentWorker;

		public Unit CurrentWorker
		{
			get { return currentWorker; }
			// Clearing the worker also clears isWorkerArrived, so a freed point never counts as
			// arrived.
			set
			{
				currentWorker = value;

				if(currentWorker == null)
				{
					isWorkerArrived = false;
				}
			}
		}

		public bool IsFree { get { return currentWorker == null; } }
		public bool isWorkerArrived;
	}
}
