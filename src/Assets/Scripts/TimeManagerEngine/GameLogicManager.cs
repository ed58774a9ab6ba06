/*
 * Decides which action a click on an object leads to, what it costs and pays, and whether it can
 * start. SelectObject picks the action, checks the player's resources, then asks ObjectsManager
 * for a path from a house with suitable workers, and only then queues it. Costs and rewards come
 * from ObjectsDataManager, keyed by the resulting type for build and upgrade. It also grants
 * starting workers at level start and relays object creation and destruction events.
 */
using System;

namespace TimeManagerEngine
{
    public class GameLogicManager : wqLocalSingletonBehaviour<GameLogicManager>
    {
        public event Action<BaseObject> event_afterObjectCreated;
        public event Action<BaseObject> event_beforeObjectDestroyed;

        public void OnLevelStart()
        {
            // Workers count as resources: each House adds its worker count under its worker type,
            // so houses of one type with 3 and 2 workers give 5.
            ResourcesAmount workers = new ResourcesAmount();
            foreach (BaseObject obj in ObjectsManager.I.objectsList)
            {
                House house = obj as House;
                if (house != null)
                {
                    workers[house.workerType] += house.workers.Count;
                }
            }
            Player.I.AddResources(workers);
        }

        public void HandleObjectCreated(BaseObject obj)
        {
            if (event_afterObjectCreated != null)
            {
                event_afterObjectCreated(obj);
            }
        }

        public void HandleObjectDestroyed(BaseObject obj)
        {
            if (event_beforeObjectDestroyed != null)
            {
                event_beforeObjectDestroyed(obj);
            }
        }

        public void SelectObject(BaseObject obj)
        {
            // Passing true lets a costly action through, so the player sees the
            // not-enough-resources panel instead of nothing.
            ActionType action = GetAvailableAction(obj, true);
            if (action == ActionType.Act_None)
            {
                return;
            }

            if (!CheckIfActionCanBeDone(action, obj))
            {
                ActionPanelsManager.I.ShowPanel_NotEnoughResources(obj, GetResourcesAmountForAction(action, obj));
                return;
            }

            // Only houses whose worker type the action needs are tried; an empty result means none
            // can reach the object.
            if (ObjectsManager.I.GetPathesToPerformAction(obj, GetWorkersAmountForAction(obj, action).WorkersTypes).Count == 0)
            {
                ActionPanelsManager.I.ShowPanel_NoWay(obj);
                return;
            }

            ActionsQueueManager.I.AddAction(action, obj);
        }

        public ActionType GetAvailableAction(BaseObject obj, bool ignoreResources)
        {
            ActionType action = ActionType.Act_None;
            ObjectType upgradeType = GameConsts.GetUpgradeType(obj.ObjectType);

            // Branches are tested in order and the first match wins, so upgrade is offered only
            // when no earlier case fits.
            if (obj.IsResource)
            {
                action = ActionType.Act_Res_Take;
            }
            else if (obj.IsObstacle || obj.IsObst_Bees)
            {
                action = ActionType.Act_Obst_Remove;
            }
            else if (obj is EnemyUnit || obj.IsGremlin || obj.IsClaw)
            {
                action = ActionType.Act_Obj_Demolish;
            }
            else if (obj.IsBuildingPlace || obj is Farm && (obj as Farm).isDestroyed)
            {
                action = ActionType.Act_Obj_Build;
            }
            else if (IsRestoredByWork(obj.ObjectType))
            {
                action = ActionType.Act_Obj_Work;
            }
            else if (upgradeType != ObjectType.Obj_None && LevelDataManager.I.IsBuildingPresent(upgradeType))
            {
                action = ActionType.Act_Obj_Upgrade;
            }

            if (!ignoreResources && !CheckIfActionCanBeDone(action, obj))
            {
                return ActionType.Act_None;
            }
            return action;
        }

        public bool CheckIfActionCanBeDone(ActionType action, BaseObject obj)
        {
            ResourcesAmount need = GetResourcesAmountForAction(action, obj);
            // Every resource index below Res_MaxIndex, workers included, must be covered; needing
            // 5 wood with 3 in stock returns false.
            for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
            {
                if (Player.I.ResourcesHave[i] < need[i])
                {
                    return false;
                }
            }
            return true;
        }

        public ResourcesAmount GetResourcesAmountForAction(ActionType action, BaseObject obj)
        {
            // Enemies are priced by the type in their spawn info, not their own ObjectType.
            EnemyUnit enemy = obj as EnemyUnit;
            if (enemy != null)
            {
                return ObjectsDataManager.I.GetCost(enemy.info.objectType, action);
            }
            // During either free-upgrade boost an upgrade costs only the worker part of the
            // target's build cost: 10 wood and 2 workers becomes just 2 workers.
            if (action == ActionType.Act_Obj_Upgrade &&
                (BoostsManager.I.boosts[BoostsManager.BoostType.FreeUpgrade].isWorking || BoostsManager.I.boosts[BoostsManager.BoostType.FreeUpgradeBonused].isWorking))
            {
                return Workers(ObjectsDataManager.I.GetCost(GetBuildType(action, obj), ActionType.Act_Obj_Build));
            }
            // Build and upgrade use the Act_Obj_Build cost of the type GetBuildType says will be
            // created.
            if (action == ActionType.Act_Obj_Build || action == ActionType.Act_Obj_Upgrade)
            {
                return ObjectsDataManager.I.GetCost(GetBuildType(action, obj), ActionType.Act_Obj_Build);
            }
            return ObjectsDataManager.I.GetCost(obj.ObjectType, action);
        }

        public ResourcesAmount GetWorkersAmountForAction(BaseObject obj, ActionType action)
        {
            return Workers(GetResourcesAmountForAction(action, obj));
        }

        /// <summary>
        /// Copies only the entries listed in cost.WorkersTypes into a fresh amount, dropping
        /// materials.
        /// </summary>
        private ResourcesAmount Workers(ResourcesAmount cost)
        {
            ResourcesAmount workers = new ResourcesAmount();
            foreach (ResourceType type in cost.WorkersTypes)
            {
                workers[type] = cost[type];
            }
            return workers;
        }

        /// <summary>
        /// These types get Act_Obj_Work; the check runs before the upgrade check, so
        /// GetAvailableAction never offers them an upgrade.
        /// </summary>
        private static bool IsRestoredByWork(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.Obj_Altar:
                case ObjectType.Obj_Behives:
                case ObjectType.Obj_Portal:
                case ObjectType.Obj_Cableway:
                case ObjectType.Obj_Castle:
                case ObjectType.Obj_Tower:
                case ObjectType.Obj_Statue:
                case ObjectType.Obj_Wharf:
                case ObjectType.Obj_Stoneheadge:
                case ObjectType.Obj_MagicTree:
                case ObjectType.Obj_DeadTree:
                case ObjectType.Obj_GardenTree:
                case ObjectType.Obj_FishNet:
                case ObjectType.Obj_PortalStone:
                case ObjectType.Obj_WaterColumn:
                case ObjectType.Obj_windmill_broken:
                case ObjectType.Obj_old_mine_broken:
                case ObjectType.Obj_tavern_broken:
                    return true;
            }
            return false;
        }

        public ResourcesAmount GetReward(ActionType action, BaseObject obj)
        {
            // Altar products pay the altar reward for their own type; other products with a
            // creator pay the creator's Act_Res_Product reward.
            Obstacle product = obj as Obstacle;
            if (product != null && product.creator == ObjectType.Obj_Altar)
            {
                return ObjectsDataManager.I.GetAltarReward(obj.ObjectType);
            }
            if (product != null && product.creator != ObjectType.Obj_None)
            {
                return ObjectsDataManager.I.GetReward(product.creator, ActionType.Act_Res_Product);
            }
            // Build and upgrade pay the Act_Obj_Build reward of the resulting type.
            if (action == ActionType.Act_Obj_Build || action == ActionType.Act_Obj_Upgrade)
            {
                return ObjectsDataManager.I.GetReward(GetBuildType(action, obj), ActionType.Act_Obj_Build);
            }
            return ObjectsDataManager.I.GetReward(obj.ObjectType, action);
        }

        public ObjectType GetBuildType(ActionType action, BaseObject obj)
        {
            if (action == ActionType.Act_Obj_Upgrade)
            {
                return GameConsts.GetUpgradeType(obj.ObjectType);
            }
            // A BuildingArea builds its objToBuild; any other object, such as a destroyed Farm, is
            // rebuilt as its own type.
            return obj is BuildingArea ? (obj as BuildingArea).objToBuild : obj.ObjectType;
        }
    }
}
