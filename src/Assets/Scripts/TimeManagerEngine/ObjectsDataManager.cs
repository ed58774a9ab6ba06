namespace TimeManagerEngine
{
    public class ObjectsDataManager : wqLocalSingletonBehaviour<ObjectsDataManager>
    {
        public ResourcesAmount GetReward(ObjectType objType, ActionType action)
        {
            return new ResourcesAmount();
        }

        public ResourcesAmount GetAltarReward(ObjectType objType)
        {
            return new ResourcesAmount();
        }
    }
}
