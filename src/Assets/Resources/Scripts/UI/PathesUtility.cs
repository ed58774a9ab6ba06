/*
 * Highlights, for a chosen object, the worker paths to its currently available action that run
 * into obstacles. Paths without obstacles are filtered out. All highlights are cleared when there
 * is no object or its uiItem is disabled.
 */
using System.Linq;

namespace TimeManagerEngine
{
	public class PathesUtility : wqLocalSingletonBehaviour<PathesUtility>
	{
		public void HighlightPathesForObject(BaseObject obj)
		{
			if (obj == null || !obj.uiItem.enabled)
			{
				wqLocalSingletonBehaviour<PathesHighlighter>.I.HighlightPathes(null);
			}
			else
			{
				ResourcesAmount workersAmountForAction = wqLocalSingletonBehaviour<GameLogicManager>.I.GetWorkersAmountForAction(obj, wqLocalSingletonBehaviour<GameLogicManager>.I.GetAvailableAction(obj, false));
				System.Collections.Generic.List<PathInfo> list = wqLocalSingletonBehaviour<ObjectsManager>.I.GetPathesToPerformAction(obj, workersAmountForAction.WorkersTypes, true).Keys.Where(a => a.ContainsObstacle).ToList();
				wqLocalSingletonBehaviour<PathesHighlighter>.I.HighlightPathes(list);
			}
		}
	}
}
