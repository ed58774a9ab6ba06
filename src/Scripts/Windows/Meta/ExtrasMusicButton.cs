/*
 * Toggle button that plays or stops one extras track by its AudioClipId and swaps the button image
 * between the play and pause sprites. While the track plays, the button listens to AudioManager's
 * stop event so it resets if the track ends by itself. The listener is removed on a stop click and
 * on destroy.
 */
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;

namespace TimeManagerEngine
{
	public class ExtrasMusicButton : MonoBehaviour
	{
		public  AudioClipId id;
		public Sprite playSprite;
		public Sprite pauseSprite;

		private bool isPlaing;
		private Button _button;
		private LocalizationItem _localisationItem;
		/// <summary>
		/// Finds the LocalizationItem among the children on first access and caches it.
		/// </summary>
		public LocalizationItem localizationItem
		{
			get
			{
				if (_localisationItem == null)
				{
					_localisationItem = GetComponentInChildren<LocalizationItem>();
				}
				return _localisationItem;
			}
		}
	
		// Use this for initialization
		private void Awake ()
		{
			_button = GetComponentInChildren<Button>();
			_button.onClick.AddListener(OnMusicButtonClick);
		}

		private void OnMusicButtonClick()
		{
			if (isPlaing) //stop playing
			{
				_button.image.sprite = playSprite;
				AudioManager.Instance.OnExtrasMusicStopPlaying -= OnCurrentMusicStopPlaing;
				AudioManager.Instance.StopPlayExtrasMusic();
			}
			else //start playing
			{
				_button.image.sprite = pauseSprite;
				AudioManager.Instance.StartPlayExtrasMusic(this.id);
				AudioManager.Instance.OnExtrasMusicStopPlaying += OnCurrentMusicStopPlaing;
			}
				
			isPlaing = !isPlaing;
		}

		/// <summary>
		/// Resets the icon and the flag, so the next click starts playback again.
		/// </summary>
		private void OnCurrentMusicStopPlaing()
		{
			_button.image.sprite = playSprite;
			isPlaing = false;
		}

		private void OnDestroy()
		{
			// The unsubscribe runs only while AudioManager reports it is inited.
			if (AudioManager.Inited)
			{
				AudioManager.Instance.OnExtrasMusicStopPlaying -= OnCurrentMusicStopPlaing;
			}
		}
	}
}
