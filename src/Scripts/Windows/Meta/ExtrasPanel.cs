/*
 * Extras window whose buttons either close it and open the Art, Music or Guides panel, or simply
 * close it. Every action exists twice. The plain handlers use MetaMapManager's window manager and
 * the _InMainMenu handlers use MainMenuManager's, so each button must be wired to the set that
 * matches the scene holding the panel. The credits button only raises m_ShowCreditsEvent.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TimeManagerEngine{
	public class ExtrasPanel : wqWindowCustomClip {

		public UnityEvent m_ShowCreditsEvent;

		// Button Art Event-Handler in MetaMap
		public void OnButtonClick_Art(){
			// This window is hidden before ArtPanel is shown, which swaps one window for the
			// other. Every handler below uses the same hide-then-show order.
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.HideWnd(this, true, false);
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.ShowWnd("ArtPanel", true, false, true);
			
		}
		
		// Button Music Event-Handler in MetaMap
		public void OnButtonClick_Music(){
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.HideWnd(this, true, false);
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.ShowWnd("MusicPanel", true, false, true);
			
		}
		
		// Button Guides Event-Handler in MetaMap
		public void OnButtonClick_Guides(){
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.HideWnd(this, true, false);
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.ShowWnd("GuidesPanel", true, false, true);
			
		}
		
		// Button Cansel Event-Handler in MetaMap
		public void OnButtonClick_Cansel(){
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.HideWnd(this, true, false);
		}
		
		
		
		
		
		// Button Art Event-Handler in MainMenu
		public void OnButtonClick_Art_InMainMenu()
		{
			// Same as OnButtonClick_Art, but goes through the main menu's window manager.
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true, false);
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ShowWnd("ArtPanel", true, false, true);
		}
		
		// Button Music Event-Handler in MainMenu
		public void OnButtonClick_Music_InMainMenu()
		{
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true, false);
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ShowWnd("MusicPanel", true, false, true);
		}
		
		// Button Guides Event-Handler in MainMenu
		public void OnButtonClick_Guides_InMainMenu()
		{
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true, false);
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.ShowWnd("GuidesPanel", true, false, true);
		}
		
		// Button Cansel Event-Handler in MainMenu
		public void OnButtonClick_Cansel_InMainMenu()
		{
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true, false);
		}

		public void OnButtonCredits_Clicked()
		{
			m_ShowCreditsEvent.Invoke ();
		}
	}
}
