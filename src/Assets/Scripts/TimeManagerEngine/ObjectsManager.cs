/*
 * Owns the level's map objects: it instantiates them from level data or at runtime, keeps them in
 * objectsList, and settles finished work. HandleWorkFinished reads the reward, creates the result
 * of a build or upgrade, restores or removes the worked object, then pays the player and informs
 * TaskManager. It also finds house-to-target paths through PathGraph and keeps lists of enemy
 * units and the warriors that replace them.
 */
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

        private const float WarriorsSpacing = 40;
        private List<EnemyUnit> enemies = new List<EnemyUnit>();
        private List<BaseObject> warriors = new List<BaseObject>();

        /// <summary>
        /// Returns each prefab name once, in order of first appearance, using the same type
        /// conversion as LoadData.
        /// </summary>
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
                // PathGraph must be loaded first; an unknown point id leaves ObjectPathPoint null.
                obj.ObjectPathPoint = PathGraph.I.GetPoint(data.object_pointId);

                // Init runs before the object joins objectsList and before HandleObjectCreated, so
                // listeners get an initialised object.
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
            // New ids continue past the highest in use, so ids 3 and 7 give 8; objectsList must
            // not be empty, as Max throws on an empty sequence.
            obj.ObjectID = objectsList.Max(a => a.ObjectID) + 1;
            obj.name = type + "_" + obj.ObjectID;
            obj.OrderInLayer = origin.OrderInLayer;
            obj.transform.position = position;
            // Sharing the origin's path point lets workers reach the new object where the origin
            // stood.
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
                    // An unreachable target yields a path with no points, which this check drops.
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
            // The reward is read before the object is replaced or removed, while its type and
            // creator still decide it.
            ResourcesAmount reward = GameLogicManager.I.GetReward(action, obj);
            ObjectType doneType = obj.ObjectType;

            if (action == ActionType.Act_Obj_Build || action == ActionType.Act_Obj_Upgrade)
            {
                // The new object takes the worked one's position, and its type is what TaskManager
                // is told.
                doneType = CreateObject(GameLogicManager.I.GetBuildType(action, obj), obj, obj.transform.position).ObjectType;
            }

            // DeInit(true) is called only for objects Restore does not handle, and its result
            // decides removal.
            bool removed = !Restore(obj) && obj.DeInit(true);
            if (removed)
            {
                // The destroyed event fires while the object is still in objectsList.
                GameLogicManager.I.HandleObjectDestroyed(obj);
                objectsList.Remove(obj);
            }

            Player.I.AddResources(reward, obj);
            // A removed object or one whose collider is off counts as done; Beehives and Bees get
            // there through Restore disabling their collider, while anything still enabled reports
            // Obj_None.
            TaskManager.I.HandleWorkFinished(removed || !obj.GetComponent<Collider>().enabled ? doneType : ObjectType.Obj_None, reward);
        }

        private bool Restore(BaseMapObject obj)
        {
            Altar altar = obj as Altar;
            Beehives beehives = obj as Beehives;
            Bees bees = obj as Bees;
            if (altar != null)
            {
                altar.Restore();
            }
            else if (beehives != null)
            {
                beehives.Restore();
                beehives.GetComponent<Collider>().enabled = false;
            }
            else if (bees != null)
            {
                bees.DeInit();
                bees.HideBees();
                bees.GetComponent<Collider>().enabled = false;
                // Bees are switched off one second after hiding, via Schedule.Action.
                Schedule.Action(bees.Off, 1f);
            }
            return altar != null || beehives != null || bees != null;
        }

        public void AddEnemy(EnemyUnit enemy)
        {
            enemies.Add(enemy);
        }

        public void ReplaceEmenyToWarrior(EnemyUnit enemy)
        {
            enemies.Remove(enemy);
            // Subtracting WorkersLayer undoes the offset applied when the enemy was spawned on its
            // path point.
            warriors.Add(CreateObject(ObjectType.Obst_HumanWarrior, enemy, enemy.transform.position - BaseMoveableObject.WorkersLayer));
        }

        public void MoveWarriors(float delay)
        {
            ScheduleHelper.I.ScheduleAction(() =>
            {
                // Destroyed warriors compare equal to null in Unity and are dropped before the
                // line-up.
                warriors.RemoveAll(a => a == null);
                for (int i = 0; i < warriors.Count; i++)
                {
                    // Warriors line up along x from their path point, 40 units apart: the one at i
                    // = 2 stands 80 units right of its point.
                    warriors[i].transform.position = warriors[i].ObjectPathPoint.PointPosition + new Vector3(WarriorsSpacing * i, 0, 0);
                }
            }, delay, true);
        }

        public void WashingEnemies()
        {
            // Iterates a copy, so the enemies list may change while the loop runs.
            foreach (EnemyUnit enemy in enemies.ToArray())
            {
                // Only enemies standing at their work point's visual position plus WorkersLayer
                // are sent off; Unity's Vector3 == allows a tiny tolerance.
                if (enemy != null && enemy.workPoint != null && enemy.transform.position == enemy.workPoint.visualPoint.position + BaseMoveableObject.WorkersLayer)
                {
                    enemy.RunToDie();
                }
            }
        }
    }
}
