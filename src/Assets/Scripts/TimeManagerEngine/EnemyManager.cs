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

        public void LoadData(List<LDEnemyInfo> enemies)
        {
        }

        public void HandleEnemyDestroyed(BaseObject enemy, bool byFireman)
        {
        }

        public void ClearAll()
        {
        }
    }
}
