using System.Linq;

namespace TimeManagerEngine
{
	public class PathesUtility : wqLocalSingletonBehaviour<PathesUtility>
	{
		public void HighlightPathesForObject(BaseObject obj)
		{
			if ((UnityEngine.Object)obj == (UnityEngine.Object)null || !((UnityEngine.Behaviour)obj.uiItem).enabled)
			{
				wqLocalSingletonBehaviour<PathesHighlighter>.I.HighlightPathes(null);
			}
			else
			{
				ResourcesAmount workersAmountForAction = wqLocalSingletonBehaviour<GameLogicManager>.I.GetWorkersAmountForAction(obj, wqLocalSingletonBehaviour<GameLogicManager>.I.GetAvailableAction(obj, false));
				System.Collections.Generic.List<PathInfo> list = wqLocalSingletonBehaviour<ObjectsManager>.I.GetPathesToPerformAction(obj, workersAmountForAction.WorkersTypes, true).Keys.Where<PathInfo>((System.Func<PathInfo, bool>)(a => a.ContainsObstacle)).ToList<PathInfo>();
				wqLocalSingletonBehaviour<PathesHighlighter>.I.HighlightPathes(list);
			}
		}
	}
}
