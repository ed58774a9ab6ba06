/*
 * Pages through a list of art sprites with left and right buttons, showing the first image on
 * start. The index is clamped at both ends rather than wrapping. The two OK handlers close the
 * window through either the map's or the main menu's window manager, matching the scene that holds
 * the panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace TimeManagerEngine{
	public class ArtPanel : wqWindowCustomClip {

		public List<Sprite> images;
		public Image currentImage;
		public Button LeftButton;
		public Button RightButton;

		private int _currentIndex;
		
		void Start ()
		{
			LeftButton.onClick.AddListener(OnLeftButtonClick);
			RightButton.onClick.AddListener(OnRightButtonClick);
			_currentIndex = 0;
			ChangeCurrentIndex();
		}

		private void ChangeCurrentIndex()
		{
			Debug.Log(_currentIndex);
			currentImage.sprite = images[_currentIndex];
		}
		
		// Button Ok Event-Handler in MetaMap
		public void OnButtonClick_Ok(){
			wqLocalSingletonBehaviour<MetaMapManager>.Instance.windowManager.HideWnd(this, true, false);
		}

		// Button Ok Event-Handler in MainMeanu
		public void OnButtonClick_Ok_InMainMenu()
		{
			wqLocalSingletonBehaviour<MainMenuManager>.Instance.windowManager.HideWnd(this, true, false);
		}

		private void OnLeftButtonClick()
		{
			// At index 0 a left click gives -1, which is clamped back to 0, so the same image is
			// set again.
			_currentIndex--;
			if (_currentIndex < 0)
			{
				_currentIndex = 0;
			}
			ChangeCurrentIndex();
		}
		
		private void OnRightButtonClick()
		{
			_currentIndex++;
			if (_currentIndex >= images.Count)
			{
				_currentIndex = images.Count - 1;
			}
			ChangeCurrentIndex();
		}
	}

}
