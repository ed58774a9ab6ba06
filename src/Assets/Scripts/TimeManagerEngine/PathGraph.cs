using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class PathGraph : wqLocalSingletonBehaviour<PathGraph>
    {
        public void LoadData(List<LDPathPoint> points, List<LDPathJoint> joints)
        {
        }

        public void ClearAll()
        {
        }

        public PathInfo CalculatePath(PathPoint from, PathPoint to, bool findBlocked = false)
        {
            return null;
        }
    }
}
