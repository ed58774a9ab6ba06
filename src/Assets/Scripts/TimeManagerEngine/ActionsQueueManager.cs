/*
 * Queues player-ordered actions on map objects and dispatches workers from houses to carry them
 * out. AddAction prices an action, deducts its cost without workers, attaches a checkmark to the
 * target and appends the action to actionsQueue, except when a free-upgrade boost finishes an
 * upgrade at once. Each frame Update sends workers from the nearest houses until each worker
 * type's need is met. Update moves the action into actionsInProgress on its first dispatched
 * worker and drops it from the queue once it is fully staffed. Unit callbacks clear markers and
 * close the action when its last worker finishes or is recalled. RemoveAction refunds an action
 * still waiting.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ActionsQueueManager : wqLocalSingletonBehaviour<ActionsQueueManager>
    {
        /// <summary>
        /// One ordered job on a target. cost holds both resources and the number of workers needed
        /// per worker type, and usedWorkesCountByType counts how many of each type have been sent.
        /// </summary>
        [System.Serializable]
        public class Action
        {
            public ResourcesAmount cost;
            public ResourcesAmount reward;
            public BaseObject target;
            public ActionType action;
            public GameObject gui_checkmark;
            public GameObject gui_circle;
            /// <summary>
            /// Units dispatched for this action; the action is closed when this list becomes empty.
            /// </summary>
            public List<Unit> usedWorkers = new List<Unit>();
            public ResourcesAmount usedWorkesCountByType = new ResourcesAmount();
        }

        public List<Action> actionsQueue = new List<Action>();
        public List<Action> actionsInProgress = new List<Action>();

        /// <summary>
        /// Caps only the waiting queue, not actions in progress, and is bypassed when ignoreOther
        /// is true.
        /// </summary>
        public const int MaxActionsInQueue = 10;

        public GameObject prefab_checkmark;
        public GameObject prefab_circle;

        /// <summary>
        /// With ignoreOther true the same target may be queued several times and the cap is
        /// ignored.
        /// </summary>
        public void AddAction(ActionType actType, BaseObject target, bool ignoreOther = false)
        {
            if (!ignoreOther)
            {
                // A target already waiting or in progress, or a full queue, rejects the call
                // before anything is priced or charged.
                if (actionsQueue.Any((a) => a.target == target) || actionsInProgress.Any((a) => a.target == target) || actionsQueue.Count >= MaxActionsInQueue)
                    return;
            }

            Action curAction = new Action();
            curAction.cost = wqLocalSingletonBehaviour<GameLogicManager>.I.GetResourcesAmountForAction(actType, target);
            curAction.reward = wqLocalSingletonBehaviour<GameLogicManager>.I.GetReward(actType, target);
            // Actions on a hall carry no reward.
            if(target.IsHall)
                curAction.reward = new ResourcesAmount();

            // A catapulted object whose additionalInfo_1 is 0 is rejected before any cost is
            // deducted.
            if (target.IsCatapultedObjects && target.additionalInfo_1 == 0)
                return;
            
            if (!ignoreOther)
            {
                if (actionsQueue.Any((a) => a.target == target) || actionsInProgress.Any((a) => a.target == target) || actionsQueue.Count >= MaxActionsInQueue)
                    return;
            }
            curAction.target = target;
            curAction.action = actType;

            // The checkmark is parented to the target so it moves with it. Its local offset is
            // chosen by target kind, and the default sits one unit in front on z.
            curAction.gui_checkmark = Object.Instantiate(prefab_checkmark);
            curAction.gui_checkmark.transform.parent = target.transform;
            if (target.IsGremlin || target.IsClaw)
            {
                curAction.gui_checkmark.transform.localPosition = new Vector3(0, 80, -50);
            }
            else if (target.IsSleepyhead)
            {
                curAction.gui_checkmark.transform.localPosition = new Vector3(0, 70, -150);
            }
            else if (target.IsCastle)
            {
                curAction.gui_checkmark.transform.localPosition = new Vector3(0, 128, -300);
            }
            else if (target.IsEnemyUnit || target.IsHumanWarrior)
            {
                curAction.gui_checkmark.transform.localPosition = new Vector3(0, 50, -300);
            }
            else if (target.IsBeeHives)
            {
                curAction.gui_checkmark.transform.localPosition = new Vector3(35, 10, -300);
            }
            else
            {
                curAction.gui_checkmark.transform.localPosition = new Vector3(0, 0, -1);
            }

            // Resources are deducted now from a ResourcesAmount built from the cost with
            // ResetWorkers applied. Workers are counted and sent later in Update. Halls pass null
            // instead of the target.
            Player.I.DecreaseResources(new ResourcesAmount(curAction.cost).ResetWorkers(), target.IsHall ? null : target as BaseMapObject);
            if (target is BaseMapObject)
                (target as BaseMapObject).currentAction_passive = actType;

            // When either free-upgrade boost is working, the upgrade is finished immediately and
            // the boost is switched off. The action is then never queued, although its cost was
            // already deducted above.
            if (actType == ActionType.Act_Obj_Upgrade)
            {
                if (wqLocalSingletonBehaviour<BoostsManager>.I.boosts[BoostsManager.BoostType.FreeUpgrade].isWorking || wqLocalSingletonBehaviour<BoostsManager>.I.boosts[BoostsManager.BoostType.FreeUpgradeBonused].isWorking)
                {
                    wqLocalSingletonBehaviour<ObjectsManager>.I.HandleWorkFinished(target as BaseMapObject, ActionType.Act_Obj_Upgrade);
                    wqLocalSingletonBehaviour<BoostsManager>.I.OffFreeUpgrade();
                    return;
                }
            }
            actionsQueue.Add(curAction);
        }

        /// <summary>
        /// Cancels only an action that is still waiting and has no worker dispatched. It refunds
        /// the same cost portion that AddAction deducted, removes the checkmark and resets the
        /// target's passive action and neededWorkers.
        /// </summary>
        public void RemoveAction(ActionType actType, BaseObject target)
        {
            Action curAction = actionsQueue.FirstOrDefault((a) => a.action == actType && a.target == target);
            Action inProgressAction = actionsInProgress.FirstOrDefault((a) => a.action == actType && a.target == target);
            if (curAction != null && inProgressAction == null)
            {
                actionsQueue.Remove(curAction);
                Player.Instance.AddResources(new ResourcesAmount(curAction.cost).ResetWorkers());
                if (curAction.gui_checkmark != null)
                    Destroy(curAction.gui_checkmark);
                curAction.target.currentAction_passive = ActionType.Act_None;
                if (curAction.target is BaseMapObject)
                    (curAction.target as BaseMapObject).neededWorkers = 0;
            }
        }

        private void Update()
        {
            if (actionsQueue.Count == 0)
                return;

            // availableRes is built from the player's current resources once per frame; the loop
            // stops as soon as it reports no workers.
            ResourcesAmount availableRes = new ResourcesAmount(Player.I.ResourcesHave);
            for (int i = 0; i < actionsQueue.Count && availableRes.haveWorkers; i++)
            {
                Action curAction = actionsQueue[i];
                // An action is started only when the available workers cover every worker type it
                // needs; otherwise it keeps its place and later actions are tried.
                if (availableRes.IsEnoughWorkers(curAction.cost))
                {
                    if (curAction.target is BaseMapObject)
                        (curAction.target as BaseMapObject).neededWorkers = curAction.cost.worker + curAction.cost.fireman + curAction.cost.wizard + curAction.cost.humorist;

                    Dictionary<House, PathInfo> housesWithPathes = new Dictionary<House, PathInfo>();
                    // GetPathesToPerformAction yields pairs whose key is a path and whose value is
                    // a house; they are turned around here so each house can look up its path
                    // length.
                    wqLocalSingletonBehaviour<ObjectsManager>.I.GetPathesToPerformAction(curAction.target, curAction.cost.WorkersTypes).Do(a =>
                    {
                        housesWithPathes.Add(a.Value, a.Key);
                    });
                    // Houses are visited shortest path first, so the nearest houses send their
                    // workers before farther ones.
                    foreach (var house in housesWithPathes.Keys.SortBy((a, b) => housesWithPathes[a].length < housesWithPathes[b].length).ToList())
                    {
                        // A house keeps sending workers while it has free ones, its type is still
                        // short of the cost and the target still exists.
                        while (house.haveFreeWorkers && curAction.usedWorkesCountByType[house.workerType] < curAction.cost[house.workerType] && curAction.target != null)
                        {
                            if (house.workerType == ResourceType.Res_Humorist)
                            {
                                wqGlobalSingletonBehaviour<AudioManager>.I.PlaySound(AudioClipId.sound_humorist_start_walk);
                            }
                            curAction.usedWorkers.Add(house.SendWorker(curAction.target, curAction.action));
                            curAction.usedWorkesCountByType[house.workerType]++;
                            // The first dispatched worker adds the action to actionsInProgress and
                            // creates the progress circle. The circle is placed relative to the
                            // target and then reparented under the checkmark so it is removed
                            // along with it.
                            if (actionsInProgress.FirstOrDefault(a => a == curAction) == null)
                            {
                                actionsInProgress.Add(curAction);
                                curAction.gui_circle = Object.Instantiate(prefab_circle);
                                curAction.gui_circle.transform.parent = curAction.target.transform;
                                curAction.gui_circle.transform.localPosition = new Vector3(0, 0f, -.5f);
                                curAction.gui_circle.transform.parent = curAction.gui_checkmark.transform;

                                if (curAction.target is Castle ||
                                    curAction.target is Gremlin ||
                                    curAction.target is DDay.DDClaw ||
                                    curAction.target.ObjectType == ObjectType.Obst_Slepyhead ||
                                    GameConsts.IsObstacleUnit(curAction.target.ObjectType) ||
                                    GameConsts.IsHumanWarrior(curAction.target.ObjectType) ||
                                    GameConsts.IsBeeHives(curAction.target.ObjectType) ||
                                    curAction.target.IsCatapult)
                                {
                                    // For units, castles, claws, beehives, catapults and similar
                                    // targets the circle is pushed to z 1 instead of just in
                                    // front.
                                    curAction.gui_circle.transform.localPosition = new Vector3(0, 0f, 1);
                                }
                            }
                        }
                        // When every worker type is covered, the action leaves the queue. i is
                        // decremented so the element that shifts into this index is not skipped:
                        // for a queue [A, B], removing A at i 0 makes i -1, and the loop's
                        // increment then visits B.
                        if(curAction.usedWorkesCountByType.IsEnoughWorkers(curAction.cost))
                        {
                            actionsQueue.Remove(curAction);
                            i--;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the finished worker. When the last one is done, the target's passive action is
        /// reset, the action is dropped and its checkmark destroyed. A missing action or a null
        /// target does nothing.
        /// </summary>
        public void WorkerFinishedWork(Unit worker, ActionType actType, BaseObject target)
        {
            Action inProgressAction = actionsInProgress.FirstOrDefault((a) => a.action == actType && a.target == target);
            if (inProgressAction == null || target == null)
                return;
            inProgressAction.usedWorkers.Remove(worker);
            if (inProgressAction.usedWorkers.Count == 0)
            {
                if (target is BaseMapObject)
                    (target as BaseMapObject).currentAction_passive = ActionType.Act_None;
                actionsInProgress.Remove(inProgressAction);
                if (inProgressAction.gui_checkmark != null)
                    Destroy(inProgressAction.gui_checkmark);
            }
        }
        /// <summary>
        /// Handles a worker giving up. An action can sit in both lists while it is only partly
        /// staffed, so a matching queued entry is removed too. The non-worker cost is refunded.
        /// </summary>
        public void WorkerCanseledWork(Unit worker, ActionType actType, BaseObject target)
        {
            Action inProgressAction = actionsInProgress.FirstOrDefault((a) => a.action == actType && a.target == target);
            Action queuedAction = actionsQueue.FirstOrDefault((a) => a.action == actType && a.target == target);
            if (inProgressAction == null)
                return;
            if (queuedAction != null)
                actionsQueue.Remove(queuedAction);
            Player.Instance.AddResources(new ResourcesAmount(inProgressAction.cost).ResetWorkers());
            inProgressAction.usedWorkers.Remove(worker);
            // Remaining Worker units are sent home one by one. A unit of another kind at the front
            // closes the action at once and leaves the rest in the list.
            while (inProgressAction.usedWorkers.Count > 0)
            {
                if (inProgressAction.usedWorkers[0] is Worker)
                {
                    Worker nextWorker = inProgressAction.usedWorkers[0] as Worker;
                    nextWorker.DDRunToHouse();
                    inProgressAction.usedWorkers.Remove(nextWorker);
                }
                    
                else
                {
                    if (target is BaseMapObject)
                        (target as BaseMapObject).currentAction_passive = ActionType.Act_None;
                    actionsInProgress.Remove(inProgressAction);
                    if (inProgressAction.gui_checkmark != null)
                        Destroy(inProgressAction.gui_checkmark);
                    break;
                }
            }
            // Closes the action when every dispatched unit has been removed above.
            if (inProgressAction.usedWorkers.Count == 0)
            {
                if (target is BaseMapObject)
                    (target as BaseMapObject).currentAction_passive = ActionType.Act_None;
                actionsInProgress.Remove(inProgressAction);
                if (inProgressAction.gui_checkmark != null)
                    Destroy(inProgressAction.gui_checkmark);
            }
        }

        /// <summary>
        /// For map objects the checkmark is destroyed only when all workers have arrived; for any
        /// other target it is destroyed on the first arrival.
        /// </summary>
        public void WorkerArrived(Unit worker, ActionType actType, BaseObject target)
        {
            Action curAction = actionsInProgress.FirstOrDefault((a) => a.action == actType && a.target == target);
            if (curAction == null)
                return;
            if (curAction.gui_checkmark != null)
            {
                if (target is BaseMapObject)
                {
                    if ((target as BaseMapObject).IsAllWorkersArrived)
                    {
                        Destroy(curAction.gui_checkmark);
                    }
                }
                else
                {
                    Destroy(curAction.gui_checkmark);
                }
            }
        }
    }


}
