/*
 * Turns level enemy records into scheduled spawns and settles the result when an enemy is
 * destroyed. LoadData resolves path points through PathGraph, so the graph must be loaded first,
 * and schedules Spawn after each enemy's delay. Spawn instantiates the prefab on the first path
 * point and records it in spawnedEnemies. HandleEnemyDestroyed drops that record and, for fireman
 * kills, pays the demolish reward and reports the work to TaskManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class EnemyManager : wqLocalSingletonBehaviour<EnemyManager>
    {
        [Serializable]
        public class EnemyPathPoint
        {
            public PathPoint point;
            public float delay;
            public bool isOneShot;
        }

        [Serializable]
        public class EnemyPath
        {
            public List<EnemyPathPoint> points = new List<EnemyPathPoint>();
        }

        [Serializable]
        public class EnemyInfo
        {
            public int id;
            public ObjectType objectType;
            public float delay;
            public EnemyPath path = new EnemyPath();
        }

        public event Action gremlinAchievement;

        public List<GameObject> prefabs = new List<GameObject>();

        private Dictionary<BaseObject, EnemyInfo> spawnedEnemies = new Dictionary<BaseObject, EnemyInfo>();

        public void LoadData(List<LDEnemyInfo> enemies)
        {
            foreach (LDEnemyInfo data in enemies)
            {
                EnemyInfo enemy = new EnemyInfo();
                enemy.id = data.id;
                enemy.objectType = (ObjectType)data.objectType;
                enemy.delay = data.delay;
                foreach (LDEnemyPathPoint pointData in data.path.points)
                {
                    EnemyPathPoint point = new EnemyPathPoint();
                    // Every id must exist in PathGraph; GetPoint gives null otherwise.
                    point.point = PathGraph.I.GetPoint(pointData.globalPathPoint_id);
                    point.delay = pointData.delay;
                    point.isOneShot = pointData.isOneShot;
                    enemy.path.points.Add(point);
                }
                // enemy is declared inside the loop, so each scheduled lambda captures its own
                // record.
                ScheduleHelper.I.ScheduleAction(() => Spawn(enemy), enemy.delay, true);
            }
        }

        private void Spawn(EnemyInfo info)
        {
            // Prefab names must equal the ObjectType name, and the path needs at least one point.
            GameObject prefab = prefabs.Find(a => a.name == info.objectType.ToString());
            BaseObject enemy = Instantiate(prefab, transform).GetComponent<BaseObject>();
            enemy.name = enemy.GetType().Name + "_" + info.id;
            enemy.ObjectID = info.id;
            // WorkersLayer offsets the enemy from the bare path position; ReplaceEmenyToWarrior
            // subtracts it again.
            enemy.transform.position = info.path.points[0].point.PointPosition + BaseMoveableObject.WorkersLayer;
            enemy.ObjectPathPoint = info.path.points[0].point;
            enemy.Init(enemy.ObjectType);
            spawnedEnemies.Add(enemy, info);

            // Anything that is not a Chest or Gremlin must carry an EnemyUnit, which also gets
            // CopyStart.
            if (enemy is Chest)
            {
                (enemy as Chest).info = info;
            }
            else if (enemy is Gremlin)
            {
                (enemy as Gremlin).info = info;
            }
            else
            {
                (enemy as EnemyUnit).info = info;
                (enemy as EnemyUnit).CopyStart();
            }
        }

        public void HandleEnemyDestroyed(BaseObject enemy, bool byFireman)
        {
            EnemyInfo info;
            // Unknown or already handled enemies are ignored, so a second call for the same enemy
            // does nothing.
            if (!spawnedEnemies.TryGetValue(enemy, out info))
            {
                return;
            }
            spawnedEnemies.Remove(enemy);

            // Enemies removed any other way give no reward, no task progress and no gremlin event.
            if (!byFireman)
            {
                return;
            }

            ResourcesAmount reward = ObjectsDataManager.I.GetReward(info.objectType, ActionType.Act_Obj_Demolish);
            Player.I.AddResources(reward, enemy.transform.position);
            TaskManager.I.HandleWorkFinished(info.objectType, reward);

            if (enemy.IsGremlin && gremlinAchievement != null)
            {
                gremlinAchievement();
            }
        }

        public void ClearAll()
        {
            // Forgets the records only; spawned objects are not destroyed here.
            spawnedEnemies.Clear();
        }
    }
}
