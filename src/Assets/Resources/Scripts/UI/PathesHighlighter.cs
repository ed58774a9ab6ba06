using System;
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
			BaseMapObject baseMapObject = path[path.Count - 1].PointObjects.FirstOrDefault<BaseObject>((Func<BaseObject, bool>)(a => a is BaseMapObject)) as BaseMapObject;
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
			for (int index1 = 0; index1 < path.Count - 1; ++index1)
			{
				Vector3 pointPosition1 = path[index1].PointPosition;
				Vector3 pointPosition2 = path[index1 + 1].PointPosition;
				if (path[index1].IsObstaclePoint)
				{
					BaseObject baseObject = path[index1].PointObjects.FirstOrDefault<BaseObject>((Func<BaseObject, bool>)(a =>
					{
						return a.IsObstacle || a.IsEnemyUnit || a.IsResource || a.IsObst_Bees || (a is Portal && !(a as Portal).isActivated) || (a is Cableway && !(a as Cableway).isRestore);
					}));
					if ((Object)baseObject != (Object)null)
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
							Unit componentInChildren = baseObject.GetComponentInChildren<Unit>();
							if (componentInChildren)
							{
								foreach (SkinnedMeshRenderer componentsInChild in componentInChildren.modelTransfrom.GetComponentsInChildren<SkinnedMeshRenderer>())
								{
									curObstacles_startColor.Add(componentsInChild.material.color);
									curObstacles.Add(componentsInChild);
								}
							}
						}
						else if (baseObject.IsObst_Bees || baseObject.IsHumanWarrior || baseObject.IsCatapult)
						{
							foreach (SpriteRenderer componentsInChild in baseObject.GetComponentsInChildren<SpriteRenderer>())
							{
								curObstacles_startColor.Add(componentsInChild.color);
								curObstacles.Add(componentsInChild);
							}
						}
						else
						{
							curObstacles_startColor.Add(baseObject.spriteObject.color);
							curObstacles.Add(baseObject.spriteObject);
						}
					}
				}
				int num = Mathf.RoundToInt(Vector3.Distance(pointPosition1, pointPosition2) / PathInfo.HEX_SIZE);
				if (num == 0)
					num = 1;
				Vector3 vector3_1 = (pointPosition2 - pointPosition1) / num;
				for (int index2 = 0; index2 < num; ++index2)
				{
					Vector3 vector3_2 = pointPosition1 + vector3_1 * index2;
					tk2dSprite tk2dSprite = pathPoints.FirstOrDefault(a => !a.gameObject.activeSelf);
					if ((Object)tk2dSprite == (Object)null)
					{
						tk2dSprite = Object.Instantiate<GameObject>(prefab_PathPoint).GetComponent<tk2dSprite>();
						tk2dSprite.transform.parent = transform;
						pathPoints.Add(tk2dSprite);
					}
					if (curObstacles.Count > 0)
						tk2dSprite.SetSprite(tk2dSprite.CurrentSprite.name.Replace("green", "red"));
					else
						tk2dSprite.SetSprite(tk2dSprite.CurrentSprite.name.Replace("red", "green"));
					tk2dSprite.gameObject.SetActive(true);
					tk2dSprite.transform.position = new Vector3(vector3_2.x, vector3_2.y, transform.position.z);
				}
			}
			highlightingCoroutine = animateHighlight();
			StartCoroutine(highlightingCoroutine);
		}

		private IEnumerator animateHighlight()
		{
			curHighlightTime = 0f;
			float blinkDelta = 1f / obstacleBlinkTimes;
			blinkDelta = blinkDelta / 2f;
			Color sleepyHeadBlinkColor = obstacleBlinkColor;
			sleepyHeadBlinkColor.a = Mathf.Min(sleepyHeadBlinkColor.a, 0.5f);
			while (curHighlightTime < highlightTime)
			{
				curHighlightTime += AppTimer.I.gameDTime;
				float t = curHighlightTime / highlightTime;
				Vector3 curScale = Vector3.one * (1f - t);
				pathPoints.Where(a => a.gameObject.activeSelf).Do(a => a.scale = curScale);
				float num = Mathf.PingPong(t, blinkDelta) / blinkDelta;
				for (int index = 0; index < curObstacles.Count; ++index)
				{
					if (curObstacles[index] != null)
					{
						if (curObstacles[index] is SpriteRenderer)
							(curObstacles[index] as SpriteRenderer).color = Color.Lerp(curObstacles_startColor[index], sleepyHeadBlinkColor, num);
						else if (curObstacles[index] is Renderer)
							(curObstacles[index] as Renderer).material.color = Color.Lerp(curObstacles_startColor[index], sleepyHeadBlinkColor, num);
						else
							(curObstacles[index] as tk2dBaseSprite).color = Color.Lerp(curObstacles_startColor[index], obstacleBlinkColor, num);
					}
				}
				yield return true;
			}
			Reset();
		}
	}
}
