using System;

namespace TimeManagerEngine
{
    public class GameLogicManager : wqLocalSingletonBehaviour<GameLogicManager>
    {
        public event Action<BaseObject> event_afterObjectCreated;
        public event Action<BaseObject> event_beforeObjectDestroyed;

        public void OnLevelStart()
        {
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

            if (obj.IsResource)
            {
                action = ActionType.Act_Res_Take;
            }
            else if (obj.IsObstacle)
            {
                action = ActionType.Act_Obst_Remove;
            }
            else if (obj.IsBuildingPlace)
            {
                action = ActionType.Act_Obj_Build;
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
            if (action == ActionType.Act_Obj_Upgrade &&
                (BoostsManager.I.boosts[BoostsManager.BoostType.FreeUpgrade].isWorking || BoostsManager.I.boosts[BoostsManager.BoostType.FreeUpgradeBonused].isWorking))
            {
                return Workers(ObjectsDataManager.I.GetCost(GetBuildType(action, obj), ActionType.Act_Obj_Build));
            }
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

        private ResourcesAmount Workers(ResourcesAmount cost)
        {
            ResourcesAmount workers = new ResourcesAmount();
            foreach (ResourceType type in cost.WorkersTypes)
            {
                workers[type] = cost[type];
            }
            return workers;
        }

        public ResourcesAmount GetReward(ActionType action, BaseObject obj)
        {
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
            return obj is BuildingArea ? (obj as BuildingArea).objToBuild : obj.ObjectType;
        }
    }
}
