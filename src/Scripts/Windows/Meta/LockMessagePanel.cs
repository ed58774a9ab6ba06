/*
 * Message window on the level map whose OK button hides it through MetaMapManager's window
 * manager.
 */
using UnityEngine;

namespace TimeManagerEngine{
	public class LockMessagePanel : wqWindowCustomClip{
		[SerializeField] tk2dTextMesh textTitle;
		[SerializeField] tk2dTextMesh textBody;

		public void OnButtonClick_Ok()
		{
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.HideWnd(this, true, false);
		}
	}
}
