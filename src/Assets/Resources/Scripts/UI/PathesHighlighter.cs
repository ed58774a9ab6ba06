/*
 * Draws the paths workers would take as chains of pooled marker sprites, about one per hex, and
 * makes the obstacles on them blink. Over highlightTime the markers shrink away, and then
 * everything is restored. curObstacles and curObstacles_startColor are parallel lists: the
 * original color of each renderer sits at the same index, and Reset writes it back. One coroutine
 * drives the animation, and starting a new one or calling Reset stops the old one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace TimeManagerEngine
{
	public class PathesHighlighter : wqLocalSingletonBehaviour<PathesHighlighter>
	{
		private List<tk2dSprite> pathPoints = new List<tk2dSprite>();
		public GameObject prefab_PathPoint;
		public float highlightTime = 2f;
		public float obstacleBlinkTimes = 3f;
		public Color obstacleBlinkColor = Color.red;
		private List<Object> curObstacles = new List<Object>();
		private IEnumerator highlightingCoroutine;
		private List<Color> curObstacles_startColor = new List<Color>();
		private float curHighlightTime;

		public void HighlightPathes(List<PathInfo> pathes)
		{
			Reset();
			if (pathes == null)
				return;
			foreach (PathInfo path in pathes)
			{
				// Clearing highlightingCoroutine here keeps HighlightPath from resetting, so
				// markers and obstacles of every path in the list stay. Only the last path's
				// coroutine runs, and it animates all of them. A null list just clears everything.
				if (highlightingCoroutine != null)
					StopCoroutine(highlightingCoroutine);
				highlightingCoroutine = null;
				HighlightPath(path);
			}
		}

		public void Reset()
		{
			if (highlightingCoroutine != null)
			{
				StopCoroutine(highlightingCoroutine);
				highlightingCoroutine = null;
			}
			pathPoints.Do(a =>
			{
				a.scale = Vector3.one;
				a.gameObject.SetActive(false);
			});
			for (int index = 0; index < curObstacles.Count; ++index)
			{
				// Types are checked from most to least specific, because SpriteRenderer,
				// MeshRenderer and SkinnedMeshRenderer are all Renderers.
				if (curObstacles[index] is tk2dBaseSprite)
					(curObstacles[index] as tk2dBaseSprite).color = curObstacles_startColor[index];
				else if (curObstacles[index] is SpriteRenderer)
					(curObstacles[index] as SpriteRenderer).color = curObstacles_startColor[index];
				else if (curObstacles[index] is MeshRenderer)
					(curObstacles[index] as MeshRenderer).material.color = curObstacles_startColor[index];
				else if (curObstacles[index] is SkinnedMeshRenderer)
					(curObstacles[index] as SkinnedMeshRenderer).material.color = curObstacles_startColor[index];
				else if (curObstacles[index] is Renderer)
					(curObstacles[index] as Renderer).material.color = curObstacles_startColor[index];
			}
			curObstacles.Clear();
			curObstacles_startColor.Clear();
		}

		public void HighlightPath(PathInfo aPath)
		{
			if (highlightingCoroutine != null)
				Reset();
			PathInfo path = new PathInfo(aPath);
			// The final point holds the target object. Its closest free worker spot is searched
			// from the point before it, or from the only point of a one-point path. The spot,
			// given the z of the first point, becomes the new end of the path; for longer paths
			// the target point is dropped first.
			BaseMapObject baseMapObject = path[path.Count - 1].PointObjects.FirstOrDefault(a => a is BaseMapObject) as BaseMapObject;
			WorkPoint workPoint;
			if (path.Count == 1)
			{
				workPoint = baseMapObject.GetClosestFreeWorkPoint(path[0].PointPosition, ResourceType.Res_Worker);
			}
			else
			{
				workPoint = baseMapObject.GetClosestFreeWorkPoint(path[path.Count - 2].PointPosition, ResourceType.Res_Worker);
				path.RemoveAt(path.Count - 1);
			}
			PathPoint pathPoint = new PathPoint();
			Vector3 position = workPoint.visualPoint.position;
			position.z = path[0].PointPosition.z;
			pathPoint.PointPosition = position;
			path.Add(pathPoint);
			for (int i = 0; i < path.Count - 1; ++i)
			{
				Vector3 fromPos = path[i].PointPosition;
				Vector3 toPos = path[i + 1].PointPosition;
				// Only the start point of each segment is checked. The first blocking object found
				// there decides which renderers are recorded, together with their current colors.
				if (path[i].IsObstaclePoint)
				{
					BaseObject baseObject = path[i].PointObjects.FirstOrDefault(a =>
					{
						return a.IsObstacle || a.IsEnemyUnit || a.IsResource || a.IsObst_Bees || (a is Portal && !(a as Portal).isActivated) || (a is Cableway && !(a as Cableway).isRestore);
					});
					if (baseObject != null)
					{
						if (baseObject.IsSleepyhead)
						{
							curObstacles.Add((baseObject as Sleepyhead).renderer_pathBlocker);
							curObstacles_startColor.Add((baseObject as Sleepyhead).renderer_pathBlocker.material.color);
						}
						else if (baseObject.IsFern)
						{
							curObstacles.Add((baseObject as Obstacle).renderer_pathBlocker);
							curObstacles_startColor.Add((baseObject as Obstacle).renderer_pathBlocker.material.color);
						}
						else if (baseObject.IsEnemyUnit || baseObject.IsHumanWarrior)
						{
							Unit unit = baseObject.GetComponentInChildren<Unit>();
							if (unit)
							{
								foreach (SkinnedMeshRenderer meshRenderer in unit.modelTransfrom.GetComponentsInChildren<SkinnedMeshRenderer>())
								{
									curObstacles_startColor.Add(meshRenderer.material.color);
									curObstacles.Add(meshRenderer);
								}
							}
						}
						else if (baseObject.IsObst_Bees || baseObject.IsHumanWarrior || baseObject.IsCatapult)
						{
							foreach (SpriteRenderer spriteRenderer in baseObject.GetComponentsInChildren<SpriteRenderer>())
							{
								curObstacles_startColor.Add(spriteRenderer.color);
								curObstacles.Add(spriteRenderer);
							}
						}
						else
						{
							curObstacles_startColor.Add(baseObject.spriteObject.color);
							curObstacles.Add(baseObject.spriteObject);
						}
					}
				}
				// Markers are spaced about one hex apart. A 2.6-hex segment gives 3 steps, with
				// markers at 0, 1/3 and 2/3 of the way, so each end is marked by the next segment
				// and the last point of the path gets none. A very short segment still gets one
				// marker.
				int steps = Mathf.RoundToInt(Vector3.Distance(fromPos, toPos) / PathInfo.HEX_SIZE);
				if (steps == 0)
					steps = 1;
				Vector3 step = (toPos - fromPos) / steps;
				for (int j = 0; j < steps; ++j)
				{
					Vector3 pointPos = fromPos + step * j;
					// Inactive markers are reused before a new one is instantiated under this
					// object.
					tk2dSprite pointSprite = pathPoints.FirstOrDefault(a => !a.gameObject.activeSelf);
					if (pointSprite == null)
					{
						pointSprite = Object.Instantiate(prefab_PathPoint).GetComponent<tk2dSprite>();
						pointSprite.transform.parent = transform;
						pathPoints.Add(pointSprite);
					}
					// Once any obstacle has been recorded, this marker and every later one switch
					// to the red sprite. This includes markers of later paths in the same list.
					if (curObstacles.Count > 0)
						pointSprite.SetSprite(pointSprite.CurrentSprite.name.Replace("green", "red"));
					else
						pointSprite.SetSprite(pointSprite.CurrentSprite.name.Replace("red", "green"));
					pointSprite.gameObject.SetActive(true);
					pointSprite.transform.position = new Vector3(pointPos.x, pointPos.y, transform.position.z);
				}
			}
			highlightingCoroutine = animateHighlight();
			StartCoroutine(highlightingCoroutine);
		}

		private IEnumerator animateHighlight()
		{
			curHighlightTime = 0f;
			// The blink period is a fraction of the normalized time t. With obstacleBlinkTimes 3,
			// blinkDelta is 1/6, and PingPong over it runs 0 to 1 and back every third of
			// highlightTime, giving three blinks.
			float blinkDelta = 1f / obstacleBlinkTimes;
			blinkDelta = blinkDelta / 2f;
			Color sleepyHeadBlinkColor = obstacleBlinkColor;
			// Renderers blink toward this color with alpha at most 0.5, while tk2d sprites use the
			// full obstacleBlinkColor.
			sleepyHeadBlinkColor.a = Mathf.Min(sleepyHeadBlinkColor.a, 0.5f);
			while (curHighlightTime < highlightTime)
			{
				curHighlightTime += AppTimer.I.gameDTime;
				float t = curHighlightTime / highlightTime;
				// Markers shrink linearly from full size to zero as t goes to 1.
				Vector3 curScale = Vector3.one * (1f - t);
				pathPoints.Where(a => a.gameObject.activeSelf).Do(a => a.scale = curScale);
				float blink = Mathf.PingPong(t, blinkDelta) / blinkDelta;
				for (int index = 0; index < curObstacles.Count; ++index)
				{
					// Skips entries whose object was destroyed during the animation.
					if (curObstacles[index] != null)
					{
						if (curObstacles[index] is SpriteRenderer)
							(curObstacles[index] as SpriteRenderer).color = Color.Lerp(curObstacles_startColor[index], sleepyHeadBlinkColor, blink);
						else if (curObstacles[index] is Renderer)
							(curObstacles[index] as Renderer).material.color = Color.Lerp(curObstacles_startColor[index], sleepyHeadBlinkColor, blink);
						else
							(curObstacles[index] as tk2dBaseSprite).color = Color.Lerp(curObstacles_startColor[index], obstacleBlinkColor, blink);
					}
				}
				yield return true;
			}
			Reset();
		}
	}
}
