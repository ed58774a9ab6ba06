using System;
using System.Collections.Generic;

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
            public EnemyPath path = new EnemyPath();
        }

        public event Action gremlinAchievement;

        public List<EnemyInfo> enemies = new List<EnemyInfo>();

        public void LoadData(List<LDEnemyInfo> enemies)
        {
            foreach (LDEnemyInfo data in enemies)
            {
                EnemyInfo enemy = new EnemyInfo();
                foreach (LDEnemyPathPoint pointData in data.path.points)
                {
                    EnemyPathPoint point = new EnemyPathPoint();
                    point.point = PathGraph.I.GetPoint(pointData.globalPathPoint_id);
                    point.delay = pointData.delay;
                    point.isOneShot = pointData.isOneShot;
                    enemy.path.points.Add(point);
                }
                this.enemies.Add(enemy);
            }
        }

        public void HandleEnemyDestroyed(BaseObject enemy, bool byFireman)
        {
        }

        public void ClearAll()
        {
            enemies.Clear();
        }
    }
}
