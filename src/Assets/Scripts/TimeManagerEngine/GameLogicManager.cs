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

        public void SelectObject(BaseObject obj)
        {
        }

        public ActionType GetAvailableAction(BaseObject obj, bool ignoreResources)
        {
            return ActionType.Act_None;
        }

        public bool CheckIfActionCanBeDone(ActionType action, BaseObject obj)
        {
            return false;
        }

        public ResourcesAmount GetResourcesAmountForAction(ActionType action, BaseObject obj)
        {
            return new ResourcesAmount();
        }

        public ResourcesAmount GetWorkersAmountForAction(BaseObject obj, ActionType action)
        {
            return new ResourcesAmount();
        }

        public ResourcesAmount GetReward(ActionType action, BaseObject obj)
        {
            return new ResourcesAmount();
        }
    }
}
