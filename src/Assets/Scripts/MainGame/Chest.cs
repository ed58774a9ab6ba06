/*
 * Drives a clickable chest that patrols an enemy path and drops resources after enough clicks.
 * Start places it at the first path point and starts RunToNextPoint, which chains itself as the
 * callback of each run and walks the points forward and back. After the pass limit the chest runs
 * to the spawn point and de-initialises. Each click blinks the animator, the dead click count sets
 * a Dead trigger, and OnDead, reached through ChestAnimationEvents, grants random resources. A
 * looping audio source follows the sound volume setting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class Chest : BaseMoveableObject
	{
		[Header("Chest Fields")]
		[SerializeField] private uint m_DeadClickCount = 3;
        
		private const string kDeadTriggerName = "Dead";
		private const string kBlinkBoolName = "Blink";

		/// <summary>
		/// Direction reversals allowed; the chest heads home when the pass count goes above this,
		/// i.e. on the second reversal.
		/// </summary>
		private const int kPassCount = 1;

		private int m_ClickCount;
		private Coroutine m_CurrentBlinkRoutine;

		public EnemyManager.EnemyInfo info;

		public int curPathPointInd;

		/// <summary>
		/// +1 while walking forward through pathPoints, -1 while walking back.
		/// </summary>
		private int pathDeltaInd = 1;

		private List<EnemyManager.EnemyPathPoint> pathPoints;

		private int m_CurrentPassCount;

		private AudioSource m_ChestSource;

        #region Start

        protected override void Start()
        {
			m_ChestSource = GetComponent<AudioSource>();
			
			base.Start();
			pathPoints = new List<EnemyManager.EnemyPathPoint>(info.path.points);
			curPathPointInd = 0;

			if(pathPoints.Count > 0)
			{
				var pos = pathPoints[0].point.PointPosition;
				pos.z = WorkersLayer.z;
				SetPosition(pos);
			}
			
			StartRunToNextPoint();

			// Removing before adding keeps a single subscription, since OnEnable also subscribes.
			wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged -= HandleGameTimeScaleChanged;
			wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged += HandleGameTimeScaleChanged;
		}

        /// <summary>
        /// Restarts the chest sound each time it stops, applying the current volume first, so the
        /// sound loops while the chest is active.
        /// </summary>
        private void Update()
        {
			if (m_ChestSource.isPlaying)
            {
				return;
            }
			
			HandleOnSoundsVolumeChanged();
			m_ChestSource.Play();
        }

        private void OnEnable()
        {
			uiItem.OnClick += HandleOnClick;
			Player.I.event_sound_volume_changed += HandleOnSoundsVolumeChanged;
			wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged += HandleGameTimeScaleChanged;
        }

		private void OnDisable()
        {
			uiItem.OnClick -= HandleOnClick;
			Player.I.event_sound_volume_changed -= HandleOnSoundsVolumeChanged;
			wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged -= HandleGameTimeScaleChanged;

			// Each disable reports the chest as destroyed to the enemy manager, if that manager is
			// initialised.
			if (wqLocalSingletonBehaviour<EnemyManager>.Inited)
            {
				wqLocalSingletonBehaviour<EnemyManager>.I.HandleEnemyDestroyed(this, false);
			}
		}

        public void HandleOnSoundsVolumeChanged()
        {
			m_ChestSource.volume = Player.I.SoundVolume / 100f;
		}

		public void HandleOnTimeScale(float scale)
        {
            if (scale == 0f)
            {
				m_ChestSource.Pause();
				return;
            }
			
			m_ChestSource.UnPause();
        }
        #endregion
        private void StartRunToNextPoint()
		{
			if(this.coroutine_RunToNextPoint != null)
			{
				this.StopCoroutine(this.coroutine_RunToNextPoint);
			}
			this.coroutine_RunToNextPoint = RunToNextPoint();
			this.StartCoroutine(this.coroutine_RunToNextPoint);
		}

		protected override void OnPathPointChanged()
		{
			base.OnPathPointChanged();

		}

		IEnumerator coroutine_RunToNextPoint;
		/// <summary>
		/// Example with points A, B, C and no loop. The index goes 0, 1, 2, 3; at 3 == Count going
		/// forward the direction flips and the index becomes 1 (pass 1). Walking back it reaches
		/// -1, flips again, pass 2 exceeds kPassCount, and the chest runs to spawn.
		/// </summary>
		private IEnumerator RunToNextPoint()
		{
			if (pathPoints.Count <= 0)
			{
				yield break;
			}

			if (pathPoints.Count == 1)
			{
				PlayAnimation(ActionType.Act_None);
				yield break;
			}

			// A non-zero delay on the current point makes the chest play its default animation and
			// wait there first.
			if (pathPoints[curPathPointInd].delay != 0)
			{
				PlayAnimation(ActionType.Act_None);
				yield return new WaitForSeconds(pathPoints[curPathPointInd].delay);
			}

			while (isRunPaused)
			{
				yield return new WaitForFixedUpdate();
			}

			var prevPnt = pathPoints[curPathPointInd].point;
			// One-shot points are removed instead of stepped past, so the same index now names the
			// following point.
			if (pathPoints[curPathPointInd].isOneShot)
			{
				pathPoints.RemoveAt(curPathPointInd);
			}
			else
			{
				curPathPointInd += pathDeltaInd;
			}
			// Closed loop: when the last point equals the first, reaching the end wraps to index 1
			// and skips the duplicate start.
			if (curPathPointInd == pathPoints.Count && pathPoints[pathPoints.Count - 1].point == pathPoints[0].point)
			{
				curPathPointInd = 1;
			}

			if (curPathPointInd == pathPoints.Count && pathDeltaInd == 1 || curPathPointInd == -1 && pathDeltaInd == -1)
			{
				pathDeltaInd *= -1;
				curPathPointInd += pathDeltaInd * 2;

				this.m_CurrentPassCount++;
				if(this.m_CurrentPassCount > kPassCount)
				{
					if (this.coroutine_RunToNextPoint != null)
					{
						this.StopCoroutine(this.coroutine_RunToNextPoint);
					}
					RunToSpawnPoint();
					yield break;
				}
			}

			var nextPnt = pathPoints[curPathPointInd].point;

			// The path search starts from the point just left, not from wherever the chest's graph
			// point was last set.
			ObjectPathPoint = prevPnt;
			this.curPath = this.GetPathToPoint(nextPnt);
			// Passing StartRunToNextPoint as the callback starts the next leg when this run
			// finishes.
			this.StartRunToObject(this.StartRunToNextPoint, this.curPath, null);
		}

		/// <summary>
		/// Hides the UI item so the returning chest can't be clicked, then runs to the first
		/// configured point and de-initialises 0.1 s after arriving.
		/// </summary>
		public void RunToSpawnPoint()
		{
			isRunPaused = false;

			this.uiItem.gameObject.SetActive(false);
			this.curPath = this.GetPathToPoint(info.path.points[0].point);
			this.StartRunToObject(() => { DeInit(true, 0.1f); }, this.curPath, null);
		}

		#region Animation
		protected int prevAnimNameHash = -1;
		protected float prevAnimTime = 0;

        #endregion

        #region Animation Events

        /// <summary>
        /// At a zero time scale this saves the current state hash and normalised time and shows
        /// idle. The next non-zero scale restores that state at the saved time, once.
        /// </summary>
        private void HandleGameTimeScaleChanged(float val)
        {
			if (animator == null)
			{
				return;
			}

			if (Mathf.Approximately(val, 0))
			{
				this.prevAnimNameHash = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
				this.prevAnimTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

				animator.Play("idle");
			}
			else if (this.prevAnimNameHash != -1)
			{
				animator.Play(this.prevAnimNameHash, 0, this.prevAnimTime);
				this.prevAnimNameHash = -1;
				this.prevAnimTime = 0;
			}
		}

		private void HandleOnClick()
		{
			m_ClickCount++;

			if (m_CurrentBlinkRoutine != null)
				StopCoroutine(m_CurrentBlinkRoutine);

			m_CurrentBlinkRoutine = StartCoroutine(BlinkRoutine());

			// The int click count is compared with the uint setting minus one: with 3, the third
			// click gives 3 > 2.
			if(m_ClickCount > m_DeadClickCount - 1)
            {
                animator.SetTrigger(kDeadTriggerName);
                return;
            }

            wqGlobalSingletonBehaviour<AudioManager>.I.PlaySound(AudioClipId.sound_chest_click);
        }

		/// <summary>
		/// Raises Blink for one frame only; each click restarts this routine, so overlapping blinks
		/// don't clear each other early.
		/// </summary>
		private System.Collections.IEnumerator BlinkRoutine()
        {
            animator.SetBool(kBlinkBoolName, true);
			yield return null;
			animator.SetBool(kBlinkBoolName, false);
		}

		/// <summary>
		/// Each of the four resources gets 3 to 6, because the int Random.Range excludes its upper
		/// bound; the chest is then de-initialised with no delay.
		/// </summary>
		public void OnDead()
		{
            wqGlobalSingletonBehaviour<AudioManager>.I.PlaySound(AudioClipId.sound_chest_die);

			var resources = new ResourcesAmount();

			resources.food = Random.Range(3, 7);
			resources.gem = Random.Range(3, 7);
			resources.stone = Random.Range(3, 7);
			resources.wood = Random.Range(3, 7);

			Player.I.AddResources(resources, gameObject.transform.position);
			
			DeInit(true, 0f);
		}
		#endregion
	}
}
