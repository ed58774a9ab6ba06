using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ObjectsManager : wqLocalSingletonBehaviour<ObjectsManager>
    {
        public List<BaseObject> objectsList = new List<BaseObject>();
        public List<Vector3> taskObjectPoints = new List<Vector3>();

        public List<GameObject> prefabs = new List<GameObject>();

        public List<string> GetUniqPrefabList(List<LDObject> objects)
        {
            List<string> result = new List<string>();
            foreach (LDObject data in objects)
            {
                string prefabName = GetPrefabName(data.type);
                if (!result.Contains(prefabName))
                {
                    result.Add(prefabName);
                }
            }
            return result;
        }

        public void LoadData(List<LDObject> objects)
        {
            foreach (LDObject data in objects)
            {
                string prefabName = GetPrefabName(data.type);
                GameObject prefab = prefabs.Find(a => a.name == prefabName);
                BaseObject obj = Instantiate(prefab, transform).GetComponent<BaseObject>();
                obj.name = prefabName + "_" + data.id;
                obj.ObjectID = data.id;
                obj.additionalInfo_1 = data.additionalInfo_1;
                obj.additionalInfo_2 = data.additionalInfo_2;
                obj.additionalInfo_3 = data.additionalInfo_3;
                obj.OrderInLayer = data.LayerOrder;
                if (data.spawnPoint != null)
                {
                    obj.spawnPoint = new Vector3(data.spawnPoint.x, data.spawnPoint.y, data.spawnPoint.z);
                }
                obj.transform.position = new Vector3(data.pos_x, data.pos_y, 0);
                obj.ObjectPathPoint = PathGraph.I.GetPoint(data.object_pointId);

                obj.Init((ObjectType)GameConsts.UpdateObjType(data.type));
                objectsList.Add(obj);
                GameLogicManager.I.HandleObjectCreated(obj);
            }
        }

        public void ClearAll()
        {
            foreach (BaseObject obj in objectsList)
            {
                if (obj != null)
                {
                    Destroy(obj.gameObject);
                }
            }
            objectsList.Clear();
            taskObjectPoints.Clear();
        }

        private string GetPrefabName(int type)
        {
            return ((ObjectType)GameConsts.UpdateObjType(type)).ToString();
        }

        public BaseObject CreateObject(ObjectType type, BaseObject origin, Vector3 position)
        {
            GameObject prefab = prefabs.Find(a => a.name == type.ToString());
            BaseObject obj = Instantiate(prefab, transform).GetComponent<BaseObject>();
            obj.ObjectID = objectsList.Max(a => a.ObjectID) + 1;
            obj.name = type + "_" + obj.ObjectID;
            obj.OrderInLayer = origin.OrderInLayer;
            obj.transform.position = position;
            obj.ObjectPathPoint = origin.ObjectPathPoint;

            obj.Init(type);
            objectsList.Add(obj);
            GameLogicManager.I.HandleObjectCreated(obj);
            return obj;
        }

        public Dictionary<PathInfo, House> GetPathesToPerformAction(BaseObject target, List<ResourceType> workersTypes, bool findBlocked = false)
        {
            Dictionary<PathInfo, House> result = new Dictionary<PathInfo, House>();
            foreach (BaseObject obj in objectsList)
            {
                House house = obj as House;
                if (house != null && workersTypes.Contains(house.workerType))
                {
                    PathInfo path = PathGraph.I.CalculatePath(house.ObjectPathPoint, target.ObjectPathPoint, findBlocked);
                    if (path.Count > 0)
                    {
                        result.Add(path, house);
                    }
                }
            }
            return result;
        }

        public void HandleWorkStarted(BaseMapObject obj, ActionType action)
        {
            obj.uiItem.enabled = false;
        }

        public void HandleWorkFinished(BaseMapObject obj, ActionType action)
        {
            ResourcesAmount reward = GameLogicManager.I.GetReward(action, obj);
            ObjectType doneType = obj.ObjectType;

            if (action == ActionType.Act_Obj_Build || action == ActionType.Act_Obj_Upgrade)
            {
                doneType = CreateObject(GameLogicManager.I.GetBuildType(action, obj), obj, obj.transform.position).ObjectType;
            }

            if (obj.DeInit(true))
            {
                GameLogicManager.I.HandleObjectDestroyed(obj);
                objectsList.Remove(obj);
            }

            Player.I.AddResources(reward, obj);
            TaskManager.I.HandleWorkFinished(doneType, reward);
        }

        public void AddEnemy(EnemyUnit enemy)
        {
        }

        public void ReplaceEmenyToWarrior(EnemyUnit enemy)
        {
        }

        public void MoveWarriors(float delay)
        {
        }

        public void WashingEnemies()
        {
        }
    }
}
