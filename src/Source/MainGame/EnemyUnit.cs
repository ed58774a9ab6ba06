/*
 * Runs an enemy unit that patrols an enemy path the same way as the chest, can be stopped by a
 * fireman, and then goes to the nearest pool or dies. CopyStart resets the unit and starts the
 * patrol, and RunToNextPoint chains each leg until the pass limit sends the unit back to spawn.
 * PrepareForFireman and FiremanReached set isWaitingForFireman, which blocks further legs.
 * RunToDie then sends the unit to an Obst_Pool found by FindTargetObject, or kills it where it
 * stands. Kill either turns the unit into a warrior at a pool or plays a death effect, and DeInit
 * reports to the enemy manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class EnemyUnit : Unit
    {
        private const string kRunAnimationName = "Run";
        private const string kIdleAnimationName = "idle";
        private const string kAttackAnimationName = "Fight";
        private const string kReturnToSpawnAnimationName = "ReturnToSpawn";
        
        private const int kPassCount = 1;

        public EnemyManager.EnemyInfo info;
        public EnemyUnitCollider aCollider;

        public int curPathPointInd;

        private int pathDeltaInd = 1;

        private List<EnemyManager.EnemyPathPoint> pathPoints;
        public tk2dBaseSprite m_ResourceIcon;

        private int m_CurrentPassCount;

        private AudioSource m_Audio;
        private BaseObject poolObj;

        public GameObject deathEffect;
        public GameObject waterEffect;

        #region Start
        /// <summary>
        /// Sets up audio, hides the resource icon and faces toward spawnPoint, but starts no
        /// patrol; CopyStart does that.
        /// </summary>
        protected override void Start()
        {
            m_Audio = GetComponent<AudioSource>();
            HandleOnSoundsVolumeChanged();

            m_ResourceIcon.gameObject.SetActive(false);

            base.Start();
            
            wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged -= HandleGameTimeScaleChanged;
            wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged += HandleGameTimeScaleChanged;

            // spawnPoint is used as an offset from the current position, so the unit faces along
            // that vector.
            LookAt(transform.position + spawnPoint);
        }

        /// <summary>
        /// Resets state for reuse and starts patrolling. The colliders and UI item come back on,
        /// the pause and fireman wait are cleared, and the unit is placed at the first path point
        /// before the first leg starts. pathPoints must hold at least one point, since index 0 is
        /// read.
        /// </summary>
        public void CopyStart()
        {
            m_Audio = GetComponent<AudioSource>();
            aCollider.gameObject.SetActive(true);
            uiItem.gameObject.SetActive(true);
            uiItem.GetComponent<Collider>().enabled = true;
            isWaitingForFireman = false;
            isRunPaused = false;
            isWaitingForFireman = false;

            HandleOnSoundsVolumeChanged();

            m_ResourceIcon.gameObject.SetActive(false);

            base.Start();
            
            pathPoints = new List<EnemyManager.EnemyPathPoint>(info.path.points);
            curPathPointInd = 0;

            var pos = pathPoints[0].point.PointPosition;
            pos.z = WorkersLayer.z;
            SetPosition(pos);

            StartRunToNextPoint();

            wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged += HandleGameTimeScaleChanged;

            LookAt(transform.position + spawnPoint);

            // Parents the fake work point's visual under the model at z 80, so it turns with the
            // model.
            fakeWorkPoint.visualPoint.parent = modelTransfrom;
            fakeWorkPoint.visualPoint.localPosition = new Vector3(0, 0, 80);
        }


        private void OnEnable()
        {
            uiItem.OnClick += HandleOnClick;
            Player.I.event_sound_volume_changed += HandleOnSoundsVolumeChanged;
        }

        private void OnDisable()
        {
            uiItem.OnClick -= HandleOnClick;
            Player.I.event_sound_volume_changed -= HandleOnSoundsVolumeChanged;
        }
        #endregion
        /// <summary>
        /// Checks Inited first so that teardown doesn't touch managers that are gone; removes any
        /// queued demolish action aimed at this unit.
        /// </summary>
        private void OnDestroy()
        {
            if (wqLocalSingletonBehaviour<ActionsQueueManager>.Inited)
            {
                wqLocalSingletonBehaviour<ActionsQueueManager>.I.RemoveAction(ActionType.Act_Obj_Demolish, this);
            }
            if (wqGlobalSingletonBehaviour<AppTimer>.Inited)
            {
                wqGlobalSingletonBehaviour<AppTimer>.I.event_GameTimeScaleChanged -= HandleGameTimeScaleChanged;
            }
        }

        public void HandleOnSoundsVolumeChanged()
        {
            m_Audio.volume = Player.I.SoundVolume / 100f;
        }
        #region Unit Implementation
        private void HandleOnClick()
        {
            wqLocalSingletonBehaviour<GameLogicManager>.I.SelectObject(this);
        }

        protected override void OnPathPointChanged()
        {
            base.OnPathPointChanged();

        }

        /// <summary>
        /// Once set, no new patrol leg starts: StartRunToNextPoint returns early and RunToNextPoint
        /// stops after its pause.
        /// </summary>
        bool isWaitingForFireman = false;

        private void StartRunToNextPoint()
        {
            if (isWaitingForFireman)
            {
                return;
            }

            if (this.coroutine_RunToNextPoint != null)
            {
                this.StopCoroutine(this.coroutine_RunToNextPoint);
            }
            this.coroutine_RunToNextPoint = RunToNextPoint();
            this.StartCoroutine(this.coroutine_RunToNextPoint);
        }

        IEnumerator coroutine_RunToNextPoint;
        /// <summary>
        /// Same walk as the chest: forward, then back through pathPoints, wrapping on closed loops,
        /// and running to spawn after the second reversal. It differs in playing Run while delayed
        /// and in stopping if a fireman wait began during a pause.
        /// </summary>
        private IEnumerator RunToNextPoint()
        {
            if (pathPoints.Count == 1)
            {
                PlayAnimation(ActionType.Act_None, kRunAnimationName);
                yield break;
            }

            if (pathPoints[curPathPointInd].delay != 0)
            {
                PlayAnimation(ActionType.Act_None, kRunAnimationName);
                yield return new WaitForSeconds(pathPoints[curPathPointInd].delay);
            }

            while (isRunPaused)
            {
                yield return new WaitForFixedUpdate();
            }
            // Checked after the pause so that a unit paused for a fireman doesn't start another
            // leg when the pause clears.
            if (isWaitingForFireman)
            {
                yield break;
            }

            var prevPnt = pathPoints[curPathPointInd].point;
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
                if (this.m_CurrentPassCount > kPassCount)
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

            ObjectPathPoint = prevPnt;
            this.curPath = this.GetPathToPoint(nextPnt);
            // Chains the next leg as this run's callback.
            this.StartRunToObject(StartRunToNextPoint, this.curPath, null);
        }

        /// <summary>
        /// Stops the coroutine that schedules legs and pauses movement in the Fight animation. The
        /// current run coroutine is only paused through isRunPaused, not stopped.
        /// </summary>
        public void PrepareForFireman()
        {
            isWaitingForFireman = true;
            if (this.coroutine_RunToNextPoint != null)
            {
                this.StopCoroutine(this.coroutine_RunToNextPoint);
            }
            
            PlayAnimation(ActionType.Act_None, kAttackAnimationName);
            isRunPaused = true;
        }

        /// <summary>
        /// Freezes the unit in Fight and notifies the fireman. It then turns off both colliders so
        /// the unit can't be reached or clicked again, and faces the fireman.
        /// </summary>
        public void FiremanReached(Fireman fireman)
        {
            isWaitingForFireman = true;
            isRunPaused = true;

            PlayAnimation(ActionType.Act_None, kAttackAnimationName);

            fireman.OnEnemyUnitReached(this);

            aCollider.enabled = false;
            uiItem.GetComponent<Collider>().enabled = false;

            LookAt(fireman.transform.position);
        }

        /// <summary>
        /// Clears the pause, runs to the first configured point and de-initialises 0.1 s after
        /// arriving. ReturnToSpawn is played after StartRunToObject, so it replaces the clip the
        /// run sets when it starts.
        /// </summary>
        public void RunToSpawnPoint()
        {
            isRunPaused = false;

            this.curPath = this.GetPathToPoint(info.path.points[0].point);
            this.StartRunToObject(() => { DeInit(true, 0.1f); }, this.curPath, null);

            animator.Play(kReturnToSpawnAnimationName);
        }

        public void StopAttack()
        {
            PlayAnimation(ActionType.Act_None, kIdleAnimationName);
        }

        /// <summary>
        /// Hides the collider and UI item, then looks for an Obst_Pool reachable from the current
        /// point. If one is found, the walk to it starts after a random 0 to 1 s delay and the unit
        /// is registered with the objects manager; otherwise it is killed where it stands.
        /// </summary>
        public void RunToDie()
        {
            isRunPaused = false;

            aCollider.gameObject.SetActive(false);
            uiItem.gameObject.SetActive(false);

            if (FindTargetObject(ObjectPathPoint, TimeManagerEngine.ObjectType.Obst_Pool, ref poolObj, ref curPath, false))
            {
                wqLocalSingletonBehaviour<ScheduleHelper>.I.ScheduleAction(() => { StartRunToWorkObject(poolObj); }, UnityEngine.Random.Range(0f, 1f), true);
                wqLocalSingletonBehaviour<ObjectsManager>.I.AddEnemy(this);
                return;
            }

            StartCoroutine(Kill());
        }


        /// <summary>
        /// Searches only when targetObj is null or its additionalInfo_1 is above 0; otherwise it
        /// returns false and leaves both refs untouched. For each object of the given type it
        /// computes two paths with the path graph. It picks the candidate with the fewest path
        /// points among those whose unblocked path exists and isn't PNT_NO_WAY. Only when
        /// findBlocked is set does it fall back to the blocked paths.
        /// </summary>
        public static bool FindTargetObject(PathPoint ObjectPathPoint, ObjectType objectType, ref BaseObject targetObj, ref PathInfo curPath, bool findBlocked = false)
        {
            var objectFinded = false;
            var pathToPoolPoints = new Dictionary<PathInfo, BaseObject>();
            var poolCont = new List<BaseObject>();
            var poolNotBlockedPaths = new List<PathInfo>();
            var poolBlockedPaths = new List<PathInfo>();
            PathInfo _notBlockedpath = null;
            PathInfo _blockedpath = null;
            PathInfo _nearestPath = null;

            if (targetObj == null || targetObj.additionalInfo_1 > 0)
            {
                foreach (var obj in wqLocalSingletonBehaviour<ObjectsManager>.I.objectsList)
                {
                    if (obj.ObjectType == objectType)
                    {
                        poolCont.Add(obj);
                        // The path from the call with the extra true argument is kept as the
                        // blocked path and keys the map back to its object.
                        _blockedpath = wqLocalSingletonBehaviour<PathGraph>.I.CalculatePath(ObjectPathPoint, obj.ObjectPathPoint, true);
                        if (_blockedpath != null)
                        {
                            pathToPoolPoints.Add(_blockedpath, obj);
                            poolBlockedPaths.Add(_blockedpath);
                        }

                        // пул без блокировок
                        _notBlockedpath = wqLocalSingletonBehaviour<PathGraph>.I.CalculatePath(ObjectPathPoint, obj.ObjectPathPoint);
                        if (_notBlockedpath != null && !Mathf.Approximately(_notBlockedpath.length, PathPointToFind.PNT_NO_WAY))
                        {
                            poolNotBlockedPaths.Add(_blockedpath);
                        }
                    }
                }

                if (poolNotBlockedPaths.Count > 0)
                {
                    int minDist = int.MaxValue;
                    for (int i = 0; i < poolNotBlockedPaths.Count; i++)
                    {
                        // Strict less-than keeps the first of equally short paths.
                        if (poolNotBlockedPaths[i].Count < minDist)
                        {
                            minDist = poolNotBlockedPaths[i].Count;
                            _nearestPath = poolNotBlockedPaths[i];
                            targetObj = pathToPoolPoints[_nearestPath];
                        }
                    }
                }
                else if (findBlocked)
                {
                    int minDist = int.MaxValue;
                    for (int i = 0; i < poolBlockedPaths.Count; i++)
                    {
                        if (poolBlockedPaths[i].Count < minDist)
                        {
                            minDist = poolBlockedPaths[i].Count;
                            _nearestPath = poolBlockedPaths[i];
                            targetObj = pathToPoolPoints[_nearestPath];
                        }
                    }
                }
                // A chosen path means a target was set, and both refs are written only in this
                // case.
                if (_nearestPath != null)
                {
                    objectFinded = true;
                    curPath = _nearestPath;
                }
            }

            return objectFinded;
        }

        /// <summary>
        /// At the pool no work animation is used: the unit idles and Kill starts.
        /// </summary>
        protected override void OnWorkObjectReached()
        {
            Debug.Log("EnemyUnit:OnWorkObjectReached");
            objectToWorkHaveAnimation = false;

            Washing();
        }


        private void Washing()
        {
            PlayAnimation(ActionType.Act_None, kIdleAnimationName);

            StartCoroutine(Kill());
        }

        /// <summary>
        /// Subscribes KillImmediate so that completed tasks end the unit at once, then waits 0.25
        /// s. With a pool whose additionalInfo_1 is below 0 it waits 1 s more, plays the water
        /// effect and sound, swaps the unit for a warrior and de-initialises. With no pool it
        /// de-initialises and plays the death effect. Effect clones are destroyed after 2 s.
        /// </summary>
        IEnumerator Kill()
        {
            wqLocalSingletonBehaviour<TaskManager>.Instance.event_tasksCompleted += KillImmediate;

            yield return new WaitForSeconds(0.25f);

            if (poolObj)
            {
                if (poolObj.additionalInfo_1 < 0)
                {
                    yield return new WaitForSeconds(1f);

                    var eff = Instantiate(waterEffect, transform.position, Quaternion.identity);
                    eff.SetActive(true);
                    Destroy(eff, 2f);
                    wqGlobalSingletonBehaviour<AudioManager>.I.PlaySound(AudioClipId.sound_swimpool);
                    wqLocalSingletonBehaviour<ObjectsManager>.I.ReplaceEmenyToWarrior(this);

                    wqLocalSingletonBehaviour<ObjectsManager>.I.MoveWarriors(1f);
                    DeInit(true, 0.1f);
                    // Unsubscribes once finished, so a later tasks-completed event doesn't
                    // de-initialise the unit again.
                    wqLocalSingletonBehaviour<TaskManager>.Instance.event_tasksCompleted -= KillImmediate;
                }
            }
            else
            {
                DeInit(true, 0.1f);
                wqLocalSingletonBehaviour<TaskManager>.Instance.event_tasksCompleted -= KillImmediate;
                var effect = Instantiate(deathEffect, transform.position, Quaternion.identity);
                effect.SetActive(true);
                Destroy(effect, 2f);
            }
        }

        /// <summary>
        /// De-initialises with no delay; the death effect appears only when no pool was found.
        /// </summary>
        private void KillImmediate()
        {
            DeInit(true, 0f);
            if (!poolObj)
            {
                var effect = Instantiate(deathEffect, transform.position, Quaternion.identity);
                effect.SetActive(true);
                Destroy(effect, 2f);
            }
        }

        /// <summary>
        /// Reports each de-initialisation to the enemy manager, along with whether the unit was
        /// waiting for a fireman.
        /// </summary>
        public override bool DeInit(bool destroy, float destroyDelay)
        {
            var ret = base.DeInit(destroy, destroyDelay);

            wqLocalSingletonBehaviour<EnemyManager>.I.HandleEnemyDestroyed(this, isWaitingForFireman);

            return ret;
        }

        #endregion


    }
}
