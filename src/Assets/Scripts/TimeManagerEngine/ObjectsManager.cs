using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ObjectsManager : wqLocalSingletonBehaviour<ObjectsManager>
    {
        public List<BaseObject> objectsList = new List<BaseObject>();
        public List<Vector3> taskObjectPoints = new List<Vector3>();

        public List<string> GetUniqPrefabList(List<LDObject> objects)
        {
            return new List<string>();
        }

        public void LoadData(List<LDObject> objects)
        {
        }

        public void ClearAll()
        {
        }

        public Dictionary<PathInfo, House> GetPathesToPerformAction(BaseObject target, List<ResourceType> workersTypes, bool findBlocked = false)
        {
            return new Dictionary<PathInfo, House>();
        }

        public void HandleWorkStarted(BaseMapObject obj, ActionType action)
        {
        }

        public void HandleWorkFinished(BaseMapObject obj, ActionType action)
        {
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
