/*
 * Holds the walkable graph of path points and finds shortest routes over it. LoadData indexes
 * points by id and links each joint both ways; CalculatePath runs Dijkstra's algorithm with
 * straight-line edge lengths and rebuilds the route from its predecessor map.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class PathGraph : wqLocalSingletonBehaviour<PathGraph>
    {
        private Dictionary<int, PathPoint> points = new Dictionary<int, PathPoint>();
        private Dictionary<PathPoint, List<PathPoint>> joints = new Dictionary<PathPoint, List<PathPoint>>();

        public void LoadData(List<LDPathPoint> pathPoints, List<LDPathJoint> pathJoints)
        {
            foreach (LDPathPoint data in pathPoints)
            {
                PathPoint point = new PathPoint();
                point.PointID = data.id;
                point.PointPosition = new Vector3(data.pos_x, data.pos_y, 0);
                points[data.id] = point;
                // Every point gets an adjacency list, even with no joints, so CalculatePath can
                // read joints[current] for any loaded point.
                joints[point] = new List<PathPoint>();
            }

            foreach (LDPathJoint joint in pathJoints)
            {
                // Joints are undirected; an id missing from the points throws here.
                joints[points[joint.point_id01]].Add(points[joint.point_id02]);
                joints[points[joint.point_id02]].Add(points[joint.point_id01]);
            }
        }

        public void ClearAll()
        {
            points.Clear();
            joints.Clear();
        }

        public PathPoint GetPoint(int id)
        {
            PathPoint point;
            return points.TryGetValue(id, out point) ? point : null;
        }

        public PathInfo CalculatePath(PathPoint from, PathPoint to, bool findBlocked = false)
        {
            Dictionary<PathPoint, float> distance = new Dictionary<PathPoint, float>();
            Dictionary<PathPoint, PathPoint> previous = new Dictionary<PathPoint, PathPoint>();
            List<PathPoint> open = new List<PathPoint>();
            distance[from] = 0;
            open.Add(from);

            while (open.Count > 0)
            {
                // Linear scan for the open point with the smallest known distance.
                PathPoint current = open[0];
                foreach (PathPoint point in open)
                {
                    if (distance[point] < distance[current])
                    {
                        current = point;
                    }
                }
                open.Remove(current);

                // The target is tested before the obstacle check, so an obstacle point can still
                // end a path.
                if (current == to)
                {
                    break;
                }
                // Obstacle points other than the start are reached but not expanded unless
                // findBlocked is set, so routes cannot pass through them.
                if (current != from && !findBlocked && current.IsObstaclePoint)
                {
                    continue;
                }

                foreach (PathPoint next in joints[current])
                {
                    float nextDistance = distance[current] + Vector3.Distance(current.PointPosition, next.PointPosition);
                    float known;
                    if (!distance.TryGetValue(next, out known) || nextDistance < known)
                    {
                        distance[next] = nextDistance;
                        previous[next] = current;
                        // A point already in open only needs its distance updated, which the next
                        // scan picks up.
                        if (!open.Contains(next))
                        {
                            open.Add(next);
                        }
                    }
                }
            }

            PathInfo path = new PathInfo();
            // The target was never reached: an empty path with length PNT_NO_WAY, which
            // ObjectsManager drops through its Count check.
            if (!distance.ContainsKey(to))
            {
                path.length = PathPointToFind.PNT_NO_WAY;
                return path;
            }

            // Walks back through previous: A–B–C collects C, then B, then from is added to give A,
            // B, C; when from equals to the path is that single point.
            for (PathPoint point = to; point != from; point = previous[point])
            {
                path.Insert(0, point);
            }
            path.Insert(0, from);
            return path;
        }
    }
}
