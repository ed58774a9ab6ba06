/*
 * Drives one placed map object: it keeps the object's type and three integer slots whose meaning
 * depends on that type, draws the matching sprite, and moves the object through its stages each
 * time it is worked on. Init stores the type, draws the sprite through UpdateSprite and
 * GetSpriteName, creates a fallback work point and, for marked objects, registers a task. Each
 * DeInit call runs a one-shot tutorial callback and unlinks the object from its path point once
 * HasStagesLeft finds no stages. It then either counts down a stage in additionalInfo_1 or
 * additionalInfo_2 and swaps the sprite, or disables the collider, and for some types it schedules
 * DestroySelf. The Is* properties pass the current type to GameConsts predicates.
 */
using System;
using UnityEngine;
using DDay;
using DG.Tweening;

namespace TimeManagerEngine
{
	public class BaseObject : MonoBehaviour
	{
        /// <summary>
        /// Values of zero or below are stored as 1, so the multiplier is never below 1. Setting -3
        /// stores 1, and setting 4 stores 4.
        /// </summary>
        public int RewardMultiplier
        {
            get
            {
                return m_RewardMultiplier;
            }
            set
            {
                if (value <= 0)
                    value = 1;
                
                m_RewardMultiplier = value;
            }
        }
        private int m_RewardMultiplier = 1;

        /// <summary>
        /// One-shot callback: the next DeInit invokes it and clears it before any other step, so it
        /// fires at most once per assignment.
        /// </summary>
        public Action tutorial7Action;

        [Header("BaseObject Fields")]
		public tk2dSpriteCollectionData objectsAtlas;
		public tk2dBaseSprite spriteObject;
		public tk2dUIItem uiItem;
		
		private int objectID;
		public int ObjectID { get { return objectID; } set { objectID = value; } }
		/// <summary>
		/// Setting ObjectType only stores the value. The sprite is redrawn only by Init or
		/// UpdateSprite, but every Is* property reads the new type at once.
		/// </summary>
		[SerializeField] private ObjectType objectType;
		public ObjectType ObjectType { get { return objectType; } set { objectType = value; } }

		/// <summary>
		/// Per-type data slots. In DeInit, additionalInfo_1 counts the remaining stages for
		/// repeaters, paint, castles, pools and enemy units. GetSpriteName reads it as the side,
		/// enemy-base stage, gate number, portal-disabled flag or water-column-destroyed flag.
		/// </summary>
		public int additionalInfo_1;
		/// <summary>
		/// Counts the remaining bridge stages, and GetSpriteName reads it as the portal colour
		/// index and the water column number.
		/// </summary>
		public int additionalInfo_2;
		/// <summary>
		/// A value of 1 makes Init register this object with DDTaskManager and ObjectsManager.
		/// </summary>
		public int additionalInfo_3;
		public int OrderInLayer;
		/// <summary>
		/// Optional. When it is null, Init returns before the bridge reset and SetOrder.
		/// </summary>
		public LayerOrderController LayerOrderControllerRef;
		
		/// <summary>
		/// An offset from transform.position, not a world position; OnDrawGizmos adds the two
		/// together.
		/// </summary>
		public Vector3 spawnPoint;
		protected PathPoint objectPathPoint;
        /// <summary>
        /// NonSerialized, so Unity does not save it and it starts at the enum default each time the
        /// object loads.
        /// </summary>
        [NonSerialized] public ActionType currentAction_passive;
		
		/// <summary>
		/// OnPathPointChanged runs only when the reference actually changes. Membership in
		/// PointObjects is restored whenever it is missing, even if the same point is assigned
		/// again, and only the new point's list is updated.
		/// </summary>
		public PathPoint ObjectPathPoint
		{
			get { return objectPathPoint; }
			set
			{
				if (objectPathPoint != value)
				{
					objectPathPoint = value;
					OnPathPointChanged();
				}
				
				// The Contains check keeps the object from being listed twice, since DeInit
				// removes it with a single Remove.
				if (objectPathPoint != null && !ObjectPathPoint.PointObjects.Contains(this))
					objectPathPoint.PointObjects.Add(this);
			}
		}
		
		
		/// <summary>
		/// Created in Init as a child transform at the object's origin. The base
		/// GetClosestFreeWorkPoint returns it, so it is null until Init runs.
		/// </summary>
		public WorkPoint fakeWorkPoint;
		
		/// <summary>
		/// Init turns this on for obstacle units, which makes OnDrawGizmos mark their spawn point.
		/// </summary>
		public bool showSpawnPoint;

		DDTutorialEventManager dDTutorialEventManager;

		/// <summary>
		/// Editor aid: draws a red sphere of radius 10 at the spawn offset and restores the
		/// previous gizmo colour so other gizmos keep theirs.
		/// </summary>
		protected virtual void OnDrawGizmos()
		{
			if (showSpawnPoint)
			{
				var tempColor = Gizmos.color;
				Gizmos.color = Color.red;
				Gizmos.DrawSphere(transform.position + spawnPoint, 10f);
				Gizmos.color = tempColor;
			}
		}

		/// <summary>
		/// Hook for subclasses. The ObjectPathPoint setter calls it after the field has already
		/// been replaced.
		/// </summary>
		protected virtual void OnPathPointChanged(){}
		
		/// <summary>
		/// objectType must be assigned before IsHouse, UpdateSprite and the bridge check, because
		/// all of them read it.
		/// </summary>
		public virtual void Init(ObjectType objType)
		{
			dDTutorialEventManager = FindObjectOfType<DDTutorialEventManager>();

			objectType = objType;
			
			if (GameConsts.IsObstacleUnit(objType))
				showSpawnPoint = true;

			// Houses carrying a DDBonfireFire component get it initialised here. UpdateSprite does
			// the same for bonfire types.
			if(IsHouse)
				if (gameObject.GetComponent<DDBonfireFire>() != null)
					gameObject.GetComponent<DDBonfireFire>().Init();
			
			UpdateSprite();
			
			// Gives workers a target point on the object itself when a subclass offers no work
			// points of its own.
			fakeWorkPoint = new WorkPoint();
			fakeWorkPoint.visualPoint = new GameObject("fakeWorkPoint").transform;
			fakeWorkPoint.visualPoint.parent = transform;
			fakeWorkPoint.visualPoint.localPosition = Vector3.zero;

			// Task objects add their type and additionalInfo_1 to DDTaskManager, and their world
			// position to ObjectsManager.taskObjectPoints.
			if (additionalInfo_3 == 1)
			{
				DDTaskManager.AddToList(objectType, additionalInfo_1);
				wqLocalSingletonBehaviour<ObjectsManager>.I.taskObjectPoints.Add(transform.position);
			}

			// Objects without a layer controller skip both the bridge reset and the sort-order
			// assignment below.
			if (LayerOrderControllerRef == null)
				return;
			
			// A bridge counter of 0 sends the first DeInit straight to the repaired sprite,
			// skipping the staged broken sprites.
			if(GameConsts.IsObst_Bridge(objType))
				additionalInfo_2 = 0;

			LayerOrderControllerRef.SetOrder(OrderInLayer);
		}

		/// <summary>
		/// Advances the object by one stage per call, choosing a branch by type. The first branch
		/// that matches wins. True comes back from the human warrior branch and the generic destroy
		/// branch, which both schedule DestroySelf after destroyDelay. The enemy-death path
		/// schedules its own destroy after 2 s but returns false.
		/// </summary>
		public virtual bool DeInit(bool destroy = false, float destroyDelay = 0)
		{
            if(tutorial7Action != null){
                tutorial7Action();
                tutorial7Action = null;
            }

			// This test runs before the branches below change the counters. A repeater at
			// additionalInfo_1 = 1 therefore stays linked on this call, drops to 0, and is
			// unlinked on the next call.
			if (!HasStagesLeft())
			{
				if (objectPathPoint != null)
					objectPathPoint.PointObjects.Remove(this);
			}

			if (IsBonfire)
			{
				gameObject.GetComponent<Collider>().enabled = false;
			}
			else if (GameConsts.IsBbq(objectType))
			{
				gameObject.GetComponent<Collider>().enabled = false;
				spriteObject.SetSprite("obst_bbq2");
				
				// The bbq branch casts to Obstacle without a null check, so bbq objects must be
				// Obstacle instances.
				if ((this as Obstacle).workAnimator)
					(this as Obstacle).workAnimator.Play();
			}
			else if (GameConsts.IsRepeater(objectType))
			{
                // The checks run in ascending order, so a decrement cannot trigger a later check
                // in the same call. A counter of 2 shows sprite _2 and becomes 1. The next call
                // shows _3 and becomes 0. The call after that shows _4, disables the collider and
                // plays the animator.
                if (additionalInfo_1 == 0)
                {
                    gameObject.GetComponent<Collider>().enabled = false;
                    spriteObject.SetSprite("obst_repeater_4");
                    if ((this as Obstacle).workAnimator)
                        (this as Obstacle).workAnimator.Play();
                }
                if (additionalInfo_1 == 1)
                {
                    spriteObject.SetSprite("obst_repeater_3");
                    additionalInfo_1 -= 1;
                }
                if (additionalInfo_1 == 2)
                {
                    spriteObject.SetSprite("obst_repeater_2");
                    additionalInfo_1 -= 1;
                }
			}
            else if (GameConsts.IsObst_Signalfire(objectType))
            {
				gameObject.GetComponent<Collider>().enabled = false;

                // The as-cast plus the null check lets this branch work for objects that are not
                // Obstacles.
                Obstacle obstacle = this as Obstacle;
                if (obstacle && obstacle.workAnimator)
                    obstacle.workAnimator.Play();
            }
			else if (GameConsts.IsTable(objectType))
			{
				spriteObject.SetSprite("obst_table_final");
				gameObject.GetComponent<Collider>().enabled = false;
			}
			else if (GameConsts.IsPaint(objectType))
			{
                // Two steps: at 1 the object shows the removal sprite and drops to 0. Any other
                // value shows the finished sprite and disables the collider.
                if (additionalInfo_1 == 1)
                {
                    spriteObject.SetSprite("obst_paint_remove");
                    additionalInfo_1 -= 1;
                }
                else
                {
                    spriteObject.SetSprite("obst_paint_all");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
			}
			else if (GameConsts.IsTotem(objectType))
			{
				spriteObject.SetSprite("obst_totem_remove");
				gameObject.GetComponent<Collider>().enabled = false;
			}
			else if (IsBonfire)
			{
				gameObject.GetComponent<Collider>().enabled = false;
                
                Obstacle obstacle = this as Obstacle;
                if (obstacle && obstacle.workAnimator)
                    obstacle.workAnimator.Play();
            }
			else if (IsFishNet)
			{
				spriteObject.SetSprite("fish_net");
				gameObject.GetComponent<Collider>().enabled = false;
			}
			else if (IsPortalSton)
			{
				spriteObject.SetSprite("portal_no_activ");
				gameObject.GetComponent<Collider>().enabled = false;
			}
            else if (!IsCatapultedObjects && !IsGate && !IsEnemybase)
            {
                // At 1 the castle drops to 0 with the damaged sprite. Any other value shows the
                // final sprite and disables the collider.
                if (GameConsts.IsObst_Castle(objectType))
                {
                    if (additionalInfo_1 == 1)
                    {
                        additionalInfo_1 = 0;
                        spriteObject.SetSprite("obst_castle_2");
                    }
                    else
                    {
                        spriteObject.SetSprite("obst_castle_3");
                        gameObject.GetComponent<Collider>().enabled = false;
                    }
                }
                else if (GameConsts.IsObst_Wood(objectType))
                {
                    // Only Obst_Wood00 swaps to the "_destr" variant of its current sprite. Every
                    // other wood type hides its sprite object.
                    if (objectType == ObjectType.Obst_Wood00)
                        spriteObject.SetSprite(objectsAtlas, spriteObject.CurrentSprite.name + "_destr");
                    else
                        spriteObject.gameObject.SetActive(false);

                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (GameConsts.IsObst_Pit(objectType))
                {
                    spriteObject.SetSprite(objectsAtlas, spriteObject.CurrentSprite.name + "_engulf");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (GameConsts.IsObst_Swamp(objectType))
                {
                    // The snow suffix is stripped first so that "_bridge" lands before it. A
                    // current name like "x_snow" becomes "x_bridge_snow" when snow is on, and
                    // "x_bridge" when it is off.
                    string nameSpr = spriteObject.CurrentSprite.name;
                    nameSpr = nameSpr.Replace("_snow", "");
                    nameSpr = nameSpr + "_bridge";

                    if (Player.I.snow == 1)
                    {
                        nameSpr = nameSpr + "_snow";
                    }

                    spriteObject.SetSprite(objectsAtlas, nameSpr);
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (GameConsts.IsLiana(objectType))
                {
                    spriteObject.SetSprite(objectsAtlas, spriteObject.CurrentSprite.name + "_broken");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (GameConsts.IsObst_Pit(objectType))
                {
                    spriteObject.SetSprite(objectsAtlas, spriteObject.CurrentSprite.name + "_engulf");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (GameConsts.IsObst_Swamp(objectType))
                {
                    spriteObject.SetSprite(objectsAtlas, spriteObject.CurrentSprite.name + "_bridge");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (GameConsts.IsObst_Bridge(objectType))
                {
                    // At 0 the bridge drops "_broken" from its current sprite name and disables
                    // the collider. Otherwise, non-Bridge01 types show the sprite for the current
                    // count and then decrement it. Bridge03 with additionalInfo_2 = 2 and side 0
                    // goes to "obst_bridge03_01_left_broken", then "obst_bridge03_02_left_broken",
                    // then "obst_bridge03_02_left".
                    if (additionalInfo_2 == 0)
                    {
                        spriteObject.SetSprite(objectsAtlas, spriteObject.CurrentSprite.name.Replace("_broken", ""));
                        gameObject.GetComponent<Collider>().enabled = false;
                    }
                    else
                    {
                        if (!GameConsts.IsObst_Bridge01(objectType))
                        {
                            if (Player.I.snow == 1)
                            {
                                spriteObject.SetSprite(GetSpriteName(ObjectType, additionalInfo_1, additionalInfo_2) + "_snow");
                            }
                            else
                            {
                                spriteObject.SetSprite(GetSpriteName(ObjectType, additionalInfo_1, additionalInfo_2));
                            }

                            additionalInfo_2 -= 1;
                        }
                    }
                }
                else if (GameConsts.IsCatapult(objectType))
                {
                    destroy = false;
                }
                else if (GameConsts.IsObstacleUnit(ObjectType))
                {
                    // An EnemyUnit child must exist here, because it is used without a null check.
                    // Reparenting it to this object's parent keeps it alive for RunToDie after
                    // DestroySelf removes this object 2 s later.
                    if (additionalInfo_1 <= 0)
                    {
                        {
                            var enemy = GetComponentInChildren<EnemyUnit>();
                            enemy.transform.parent = transform.parent;
                            enemy.RunToDie();
                            
                            gameObject.GetComponent<Collider>().enabled = false;

                            // When the enemy has no death effect, or its effect has no children, a
                            // child named "Fatso" is shown and plays its disappearance animation
                            // instead.
                            if (enemy.deathEffect == null || enemy.deathEffect.transform.childCount == 0)
                            {
                                Transform fat = transform.Find("Fatso");
                                if (fat)
                                {
                                    fat.GetComponent<MeshRenderer>().enabled = true;
                                    fat.GetComponent<AtlasPicker>().PlayAnimation("disappearence", true);
                                }
                            }

                            AudioManager.I.PlaySound(AudioClipId.sound_dino_win);
                            Schedule.Action(DestroySelf, 2f);
                        }
                    }
                    else if (GameConsts.IsEnemySnake(objectType) || GameConsts.IsEnemyWolf(objectType) || GameConsts.IsEnemyBird(objectType) || GameConsts.IsEnemyLion(objectType))
                    {
                        if (additionalInfo_1 > 0)
                        {
                            additionalInfo_1--;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else if (GameConsts.IsHumanWarrior(objectType))
                {
                    // Human warriors are always scheduled for destruction, whatever the destroy
                    // argument says. The collider is checked for null first because some may lack
                    // one.
                    if (gameObject.GetComponent<Collider>() != null)
                    {
                        gameObject.GetComponent<Collider>().enabled = false;
                    }

                    Schedule.Action(DestroySelf, destroyDelay);
                    return true;
                }
				else if (GameConsts.IsPool(objectType))
				{
					Debug.Log("BaseObject:DeInit Pool " + additionalInfo_1);
					// This branch uses the tk2dSprite on this GameObject, not spriteObject.
					// Starting from 1, the first call shows "pool_restore" and sets 0. The second
					// call shows "pool", plays the animation, disables the collider, sets -1 and
					// calls WashingEnemies.
					if (additionalInfo_1 == 1)
					{
						gameObject.GetComponent<tk2dSprite>().SetSprite("pool_restore");
						additionalInfo_1 -= 1;
					}
					else
					{
						gameObject.GetComponent<tk2dSprite>().SetSprite("pool");
						BuildingAnimationAnimator poolAnimation = GetComponentInChildren<BuildingAnimationAnimator>();
						if (poolAnimation)
							poolAnimation.Play();

						gameObject.GetComponent<Collider>().enabled = false;
						additionalInfo_1 -= 1;
						if (additionalInfo_1 <= 0)
						{
							wqLocalSingletonBehaviour<ObjectsManager>.I.WashingEnemies();
						}
					}
				}
                else if (IsWindMill)
                {
                    spriteObject.SetSprite("windmill");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (IsOldMine)
                {
                    spriteObject.SetSprite("old_mine");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (IsTavern)
                {
                    spriteObject.SetSprite("tavern");
                    gameObject.GetComponent<Collider>().enabled = false;
                }
                else if (destroy && gameObject)
                {
                    if(gameObject.GetComponent<Collider>() != null){
                        gameObject.GetComponent<Collider>().enabled = false;
                    }
                    Schedule.Action(DestroySelf, destroyDelay);
                    return true;
                }
            }

			return false;
		}

		/// <summary>
		/// Obj_None hides the renderer and stops. An empty name from GetSpriteName leaves the
		/// sprite untouched. While Player.I.snow is not 0, no SetSprite call runs here, so the
		/// current sprite stays.
		/// </summary>
		public void UpdateSprite()
		{
			if (objectType == ObjectType.Obj_None)
			{
				GetComponent<Renderer>().enabled = false;
				return;
			}

			if (spriteObject != null)
			{
				string name = GetSpriteName(objectType, additionalInfo_1, additionalInfo_2);
				if (!string.IsNullOrEmpty(name))
				{
					if (GameConsts.IsObstacle(objectType))
					{
                        // Obstacles with an AtlasPicker take their atlas from it before drawing.
                        // Their collider is rebuilt even under snow, where the sprite itself is
                        // not changed.
                        if (gameObject.GetComponent<AtlasPicker>())
                        {
                            objectsAtlas = gameObject.GetComponent<AtlasPicker>().ObjectsAtlasObstacles;
                        }

                        if (Player.I.snow == 0)
                        {
                            spriteObject.SetSprite(objectsAtlas, name);
                        }

						spriteObject.ForceCreateCollider();
					}
					else if (GameConsts.IsResource(objectType))
					{
                        if (Player.I.snow == 0)
                        {
                            spriteObject.SetSprite(name);
						}
					}
					else
					{
                        if (Player.I.snow == 0)
                        {
                            spriteObject.SetSprite(objectsAtlas, name);
                        }
					}

					if (GameConsts.IsBonfire(objectType))
						if (gameObject.GetComponent<DDBonfireFire>() != null)
							gameObject.GetComponent<DDBonfireFire>().Init();

					// Obstacle units and human warriors hide the sprite renderer; their look comes
					// from the AtlasPicker animation started below.
					if(GameConsts.IsObstacleUnit(objectType) || GameConsts.IsHumanWarrior(objectType))
						GetComponent<Renderer>().enabled = false;

					// The AtlasPicker animation is looked up by the same name as the sprite.
					var atlasPicker = gameObject.GetComponent<AtlasPicker>();
					if (atlasPicker != null && !string.IsNullOrEmpty(name))
						atlasPicker.PlayAnimation(name);
				}
			}
		}

		/// <summary>
		/// DeInit uses this to decide whether the object stays in its path point's list. Listed
		/// types count stages in additionalInfo_1. Bridge02 and Bridge03 count them in
		/// additionalInfo_2. Any other type reports no stages.
		/// </summary>
		private bool HasStagesLeft() 
		{ 
			if (GameConsts.IsObst_Waterlily(objectType) ||
				GameConsts.IsEnemySnake(objectType) ||
				GameConsts.IsEnemyWolf(objectType) ||
				GameConsts.IsEnemyLion(objectType) ||
				GameConsts.IsObst_Castle(objectType) ||
				GameConsts.IsCatapult(objectType) ||
				GameConsts.IsRepeater(objectType) ||
				GameConsts.IsEnemybase(objectType) ||
				IsEnemyBird)
                
			{
				if (additionalInfo_1 > 0)
				{
					return true;
				}
			}
			if (GameConsts.IsObst_Bridge02(objectType) ||
				GameConsts.IsObst_Bridge03(objectType))
			{
				if (additionalInfo_2 > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Enables the first worker of the first humorist house found, then sets the player's
		/// humorist flag to 1 even if no such house exists. The chosen house must have at least one
		/// worker.
		/// </summary>
		public void GoHumorist()
		{
			foreach (House house in FindObjectsOfType<House>()) 
			{
				if (house.IsHumoristHouse) 
				{
					house.workers [0].gameObject.SetActive (true);
					break;
				}
			}
			Player.I.ResourcesHave.humorist = 1;
		}

		/// <summary>
		/// Hides the MeshRenderer and then removes this method's own Schedule entry.
		/// </summary>
		void DinosaurDissapirance()
		{
			GetComponent<MeshRenderer>().enabled = false;
			Schedule.RemoveAction(DinosaurDissapirance);
		}

		/// <summary>
		/// The Schedule entry is removed first so the action is not invoked again for this object.
		/// Claws and gremlins drop their pending Act_Obj_Demolish from ActionsQueueManager, if it
		/// exists, and go to DDObjectsPool instead of Destroy.
		/// </summary>
		void DestroySelf()
		{
			Schedule.RemoveAction(DestroySelf);
			
			if (GameConsts.IsClaw(objectType))
			{
				if (wqLocalSingletonBehaviour<ActionsQueueManager>.Inited)
					wqLocalSingletonBehaviour<ActionsQueueManager>.I.RemoveAction(ActionType.Act_Obj_Demolish, this);
				DDObjectsPool.DestroyClaw(gameObject);
				return;
			}

			if (GameConsts.IsGremlin(objectType))
			{
				if (wqLocalSingletonBehaviour<ActionsQueueManager>.Inited)
					wqLocalSingletonBehaviour<ActionsQueueManager>.I.RemoveAction(ActionType.Act_Obj_Demolish, this);
				DDObjectsPool.DestroyGremlin(gameObject);
				return;
			}
			
			Destroy(gameObject);
		}

		/// <summary>
		/// The first matching check wins, and an empty string means no sprite. Enemy base: a
		/// counter of 3 gives "obst_enemybase03", 0 gives "obst_enemybase_destr", and a negative
		/// value gives "obst_enemybase". Gate: a counter of 2 gives "obst_gate_2", and 0 or below
		/// gives "obst_gate".
		/// </summary>
		protected static string GetSpriteName(ObjectType objType, int additionalInfo1, int additionalInfo2)
		{
			if (GameConsts.IsResource(objType))
			{
				return objType.ToString().ToLower();
			}
			
			if (GameConsts.IsEnemybase(objType))
			{
				string enemyBase = "obst_enemybase";
				if (additionalInfo1 > 0)
                {
                    enemyBase = enemyBase + "0" + additionalInfo1;
                }
                else if( additionalInfo1 == 0 ){
                    enemyBase += "_destr";
                }
				return enemyBase.ToLower();
			}
			
			if (GameConsts.IsGate(objType))
			{
				string gate = "obst_gate";
				if (additionalInfo1 > 0)
                {
                    gate = gate + "_" + additionalInfo1;
                }

				return gate.ToLower();
			}
			
			if (GameConsts.IsDDayGetSpriteName(objType))
			{
                return objType.ToString().ToLower();
			}
			
			// Bridge types not listed below keep "obst_bridge01". Side 0 is left and any other
			// value is right, and "_broken" is always added. Bridge02 with additionalInfo2 = 1 and
			// side 1 gives "obst_bridge02_01_right_broken".
			if (GameConsts.IsObst_Bridge(objType))
			{
				string bridge = "obst_bridge01";

                if (objType == ObjectType.Obst_Bridge02)
				{
					bridge = "obst_bridge02";
					
					if (additionalInfo2 == 1)
						bridge += "_01";
				}
                else if (objType == ObjectType.Obst_Bridge03)
                {
                    bridge = "obst_bridge03";

                    if (additionalInfo2 == 1)
                        bridge += "_02";
                    if (additionalInfo2 == 2)
                        bridge += "_01";
                }
                else if (objType == ObjectType.Obst_Bridge04)
                {
                    bridge = "obst_bridge04";
                }
                else if (objType == ObjectType.Obst_Bridge05)
                {
                    bridge = "obst_bridge05";
                }
                else if (objType == ObjectType.Obst_Bridge06)
                {
                    bridge = "obst_bridge06";
                }
                else if (objType == ObjectType.Obst_Bridge07)
                {
                    bridge = "obst_bridge07";
                }
                else if (objType == ObjectType.Obst_Bridge08)
                {
                    bridge = "obst_bridge08";
                }
                else if (objType == ObjectType.Obst_Bridge09)
                {
                    bridge = "obst_bridge09";
                }
                else if (objType == ObjectType.Obst_Bridge10)
                {
                    bridge = "obst_bridge10";
                }

                if (additionalInfo1 == 0)
                    bridge += "_left";
                else
                    bridge += "_right";

                bridge += "_broken";
				
				return bridge;
			}
			
			// Unlike bridges and lianas, wood00 treats side 1 as left and any other value as
			// right.
			if (GameConsts.IsObst_Wood00(objType))
			{
				string wood00 = "obst_wood00";
				
				if (additionalInfo1 == 1)
					wood00 += "_left";
				else
					wood00 += "_right";
				
				return wood00;
			}
			
			if (GameConsts.IsLiana(objType))
			{
				string liana = "obst_liana";
				
				if (additionalInfo1 == 0)
					liana += "_left";
				else
					liana += "_right";
				
				return liana;
			}
			
			if (GameConsts.IsObst_Pit(objType) ||
			    GameConsts.IsObst_Stone(objType) ||
			    GameConsts.IsObst_Swamp(objType) ||
			    GameConsts.IsObst_Wood(objType) ||
			    GameConsts.IsObst_Iron(objType) )
			{
				return objType.ToString().ToLower();
			}
			
			// additionalInfo2 from 0 to 5 picks the colour, and other values leave it null, which
			// concatenates as nothing. With additionalInfo2 = 2 and additionalInfo1 = 1 the result
			// is "portal_violet_disabled".
			if( GameConsts.IsPortal(objType))
            {
                bool first = ( additionalInfo1 == 1 );
                string color = null;
                switch(additionalInfo2)
                {
                case 0: color="blue"; break;
                case 1: color="green"; break;
                case 2: color="violet"; break;
                case 3: color="normal"; break;
                case 4: color="gray"; break;
                case 5: color="red"; break;
                }

                return "portal_"+color+(first?"_disabled":"");
            }
			
			if (GameConsts.IsFarm(objType))
			{
				// The farm's offset from Obj_Farm01 is cast to FarmType, and that enum's name is
				// appended. This depends on farm types being consecutive in ObjectType.
				FarmType farmType = (FarmType)(objType - ObjectType.Obj_Farm01);
				return "farm_" + farmType;
			}
            
            if (GameConsts.IsWaterColumn(objType))
            {
                // additionalInfo2 = 3 with additionalInfo1 = 1 gives "water_column_3_destroyed".
                string waterColumn = "water_column_" + additionalInfo2;
                if (additionalInfo1 == 1)
                    waterColumn += "_destroyed";
                return waterColumn;
            }
			
            if( objType == ObjectType.Obj_BuildingPlace)
            {
                return "building_place01";
            }
			return "";
		}

		/// <summary>
		/// The base version ignores both arguments and returns fakeWorkPoint, which is null before
		/// Init. Subclasses override it to offer real points.
		/// </summary>
		public virtual WorkPoint GetClosestFreeWorkPoint(Vector3 workerPosition, ResourceType unitType = ResourceType.Res_Worker)
		{
			return fakeWorkPoint;
		}
		
		/////////////////
		/// GET TYPE  ///
		/////////////////
		
		public bool IsBuildingPlace{ get {return GameConsts.IsBuildingPlace(this.ObjectType);}}
		/// <summary>
		/// Each of these reads ObjectType on every call, so they follow any later change to the
		/// type.
		/// </summary>
		public bool IsHouse{ get {return GameConsts.IsHouse(this.ObjectType);}}
		public bool IsFiremanHouse{ get {return GameConsts.IsFiremanHouse(this.ObjectType);}}
		public bool IsWizardHouse{ get {return GameConsts.IsWizardHouse(this.ObjectType);}}
		public bool IsHumoristHouse{ get {return GameConsts.IsHumoristHouse(this.ObjectType);}}
		public bool IsMill{ get {return GameConsts.IsMill(this.ObjectType);}}
		public bool IsSawmill{ get {return GameConsts.IsSawmill(this.ObjectType);}}
		public bool IsQuarry{ get {return GameConsts.IsQuarry(this.ObjectType);}}
		public bool IsHumanWarrior{ get {return GameConsts.IsHumanWarrior(this.ObjectType);}}
		public bool IsObst_Castle{ get {return GameConsts.IsObst_Castle(this.ObjectType);}}
		public bool IsEnemySnake{ get {return GameConsts.IsEnemySnake(this.ObjectType);}}
		public bool IsEnemyWolf{ get {return GameConsts.IsEnemyWolf(this.ObjectType);}}
		public bool IsEnemyLion{ get {return GameConsts.IsEnemyLion(this.ObjectType);}}
		public bool IsEnemyBird{ get {return GameConsts.IsEnemyBird(this.ObjectType);}}
		public bool IsMine{ get {return GameConsts.IsMine(this.ObjectType);}}
		public bool IsFarm{ get {return GameConsts.IsFarm(this.ObjectType);}}
		public bool IsObstacle{ get {return GameConsts.IsObstacle(this.ObjectType);}}
		public bool IsFire{ get {return GameConsts.IsFire(this.ObjectType);}}


		/// <summary>
		/// True for mills, mines, quarries and sawmills.
		/// </summary>
		public bool IsProductionBuilding {
			get{
				return IsMill || IsMine || IsQuarry || IsSawmill;
			}
		}

		public bool IsResource{ get {return GameConsts.IsResource(this.ObjectType);}}
		public bool IsDeadTree{ get {return GameConsts.IsDeadTree(this.ObjectType);}}
		public bool IsGardenTree{ get {return GameConsts.IsGardenTree(this.ObjectType);}}
		public bool IsStoneheadge{ get {return GameConsts.IsStoneheadge(this.ObjectType);}}
		public bool IsMagicTree{ get {return GameConsts.IsMagicTree(this.ObjectType);}}
		public bool IsObst_Bees{ get {return GameConsts.IsObst_Bees(this.ObjectType);}}
		public bool IsBeeHives{ get {return GameConsts.IsBeeHives(this.ObjectType);}}
		public bool IsFishNet{ get {return GameConsts.IsFishNet(this.ObjectType);}}
		public bool IsTower{ get {return GameConsts.IsTower(this.ObjectType);}}
		public bool IsCastle{ get {return GameConsts.IsCastle(this.ObjectType);}}
		public bool IsPaint{ get {return GameConsts.IsPaint(this.ObjectType);}}
        public bool IsGate{ get {return GameConsts.IsGate(this.ObjectType);}}
		public bool IsStatue{ get {return GameConsts.IsStatue(this.ObjectType);}}
		public bool IsWharf{ get {return GameConsts.IsWharf(this.ObjectType);}}
		public bool IsWaterlily{ get {return GameConsts.IsWaterlily(this.ObjectType);}}
		public bool IsFern{ get {return GameConsts.IsObst_Fern(this.ObjectType);}}
		public bool IsPortal{ get {return GameConsts.IsPortal(this.ObjectType);}}
		public bool IsPortalSton{ get {return GameConsts.IsPortalStone(this.ObjectType);}}
		public bool IsPool{ get {return GameConsts.IsPool(this.ObjectType);}}
		public bool IsCableway{ get {return GameConsts.IsCableway(this.ObjectType);}}
		public bool IsAltar{ get {return GameConsts.IsAltar(this.ObjectType);}}
		public bool IsWaterColumn{ get {return GameConsts.IsWaterColumn(this.ObjectType);}}
		public bool IsHall{ get {return GameConsts.IsHall(this.ObjectType);}}
		public bool IsGremlin{ get {return GameConsts.IsGremlin(this.ObjectType);}}
        /// <summary>
        /// Uses GameConsts.IsObstacleUnit, the same test that Init and DeInit apply to enemy units.
        /// </summary>
        public bool IsEnemyUnit{ get {return GameConsts.IsObstacleUnit(this.ObjectType);}}
		public bool IsCatapultedObjects{ get {return GameConsts.IsCatapultedObjects(this.ObjectType);}}
		public bool IsClaw{ get {return GameConsts.IsClaw(this.ObjectType);}}
		public bool IsObst_Bridge02{ get {return GameConsts.IsObst_Bridge02(this.ObjectType);}}
        public bool IsObst_Bridge03{ get {return GameConsts.IsObst_Bridge03(this.ObjectType);}}
        public bool IsObst_Bridge04{ get {return GameConsts.IsObst_Bridge04(this.ObjectType);}}
        public bool IsObst_Bridge05{ get {return GameConsts.IsObst_Bridge05(this.ObjectType);}}
        public bool IsObst_Bridge06{ get {return GameConsts.IsObst_Bridge06(this.ObjectType);}}
        public bool IsObst_Bridge07{ get {return GameConsts.IsObst_Bridge07(this.ObjectType);}}
        public bool IsObst_Bridge08{ get {return GameConsts.IsObst_Bridge08(this.ObjectType);}}
        public bool IsObst_Bridge09{ get {return GameConsts.IsObst_Bridge09(this.ObjectType);}}
        public bool IsObst_Bridge10{ get {return GameConsts.IsObst_Bridge10(this.ObjectType);}}
        public bool IsSleepyhead{ get {return GameConsts.IsObst_Sleepyhead(this.ObjectType);}}
        public bool IsRemuve{ get {return GameConsts.IsObstacleRemuve(this.ObjectType);}}
        public bool IsTroll{ get {return GameConsts.IsObst_Troll(this.ObjectType);}}
		public bool IsBonfire{ get {return GameConsts.IsBonfire(this.ObjectType);}}
		public bool IsSignalfire{ get {return GameConsts.IsObst_Signalfire(this.ObjectType);}}
		public bool IsEnemybase{ get {return GameConsts.IsEnemybase(this.ObjectType);}}
		public bool IsCatapult{ get {return GameConsts.IsCatapult(this.ObjectType);}}
		public bool IsRepeater{ get {return GameConsts.IsRepeater(this.ObjectType);}}
		public bool IsOldMine{ get {return GameConsts.IsOldMine(this.ObjectType);}}
		public bool IsWindMill{ get {return GameConsts.IsWindMill(this.ObjectType);}}
		public bool IsTavern{ get {return GameConsts.IsTavern(this.ObjectType);}}
		public bool IsArtifact{ get {return GameConsts.IsArtifact(this.ObjectType);}}
    }
}
