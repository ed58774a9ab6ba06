/*
 * Plays music and sounds from a clip array indexed by AudioClipId and keeps both volumes in step
 * with Player's settings. One music source carries either the looping level music or a one-shot
 * extras track. While extras play, music requests are only remembered. When the extras track ends,
 * Update resumes the remembered music and notifies listeners once.
 */
using System;
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
    public class AudioManager : wqGlobalSingletonBehaviour<AudioManager>
    {
        public AudioSource musicSource;
        public AudioSource soundSource;
        public AudioClip[] clips;

        private AudioClipId currentMusic;
        private bool isExtrasMusicPlaying;

        public event Action OnExtrasMusicStopPlaying;

        /// <summary>
        /// Subscribes to both volume events and applies the current values at once; DoDestroy
        /// removes the same handlers.
        /// </summary>
        public override void DoAwake()
        {
            base.DoAwake();
            Player.I.event_music_volume_changed += UpdateVolumes;
            Player.I.event_sound_volume_changed += UpdateVolumes;
            UpdateVolumes();
        }

        public override void DoDestroy()
        {
            Player.I.event_music_volume_changed -= UpdateVolumes;
            Player.I.event_sound_volume_changed -= UpdateVolumes;
            base.DoDestroy();
        }

        private void UpdateVolumes()
        {
            // Player volumes run from 0 to 100 and AudioSource from 0 to 1, so 75 becomes 0.75.
            musicSource.volume = Player.I.MusicVolume / 100f;
            soundSource.volume = Player.I.SoundVolume / 100f;
        }

        public void PlayMusic(AudioClipId clipId)
        {
            // Stored even while extras play, so StopPlayExtrasMusic resumes the latest request.
            currentMusic = clipId;
            if (!isExtrasMusicPlaying)
            {
                Play(musicSource, clipId);
            }
        }

        public void PlayMusic(int level)
        {
            // The limits are inclusive: a level equal to level_world1 gets world 1 music.
            if (level <= Player.level_world1)
            {
                PlayMusic(AudioClipId.music_world1);
            }
            else if (level <= Player.level_world2)
            {
                PlayMusic(AudioClipId.music_world2);
            }
            else
            {
                PlayMusic(AudioClipId.music_world3);
            }
        }

        public void PlaySound(AudioClipId clipId, float delay = 0)
        {
            if (delay > 0)
            {
                // Delayed sounds wait in a coroutine using scaled time; StopAllTasks cancels any
                // still pending. All sounds share one source, so each new sound replaces the clip
                // playing.
                StartCoroutine(PlayingSound(clipId, delay));
            }
            else
            {
                Play(soundSource, clipId);
            }
        }

        private IEnumerator PlayingSound(AudioClipId clipId, float delay)
        {
            yield return new WaitForSeconds(delay);
            Play(soundSource, clipId);
        }

        public void StartPlayExtrasMusic(AudioClipId clipId)
        {
            if (isExtrasMusicPlaying)
            {
                // Listeners waiting on the earlier extras track are notified before the new track
                // replaces it.
                RaiseExtrasMusicStopPlaying();
            }
            isExtrasMusicPlaying = true;
            // Looping is turned off so Update can see when the track ends.
            musicSource.loop = false;
            Play(musicSource, clipId);
        }

        public void StopPlayExtrasMusic()
        {
            isExtrasMusicPlaying = false;
            musicSource.loop = true;
            // Restores looping and restarts the remembered music from the beginning; it does not
            // raise the stop event itself.
            Play(musicSource, currentMusic);
        }

        public void StopAllTasks()
        {
            StopAllCoroutines();
        }

        private void Update()
        {
            // Fires once, when a non-looping extras track finishes: the level music resumes and
            // listeners are then notified.
            if (isExtrasMusicPlaying && !musicSource.isPlaying)
            {
                StopPlayExtrasMusic();
                RaiseExtrasMusicStopPlaying();
            }
        }

        private void RaiseExtrasMusicStopPlaying()
        {
            Action handlers = OnExtrasMusicStopPlaying;
            // Handlers are cleared before they run, so each subscriber is called once per extras
            // track. A handler that subscribes during the call stays attached for the next track.
            OnExtrasMusicStopPlaying = null;
            if (handlers != null)
            {
                handlers();
            }
        }

        private void Play(AudioSource source, AudioClipId clipId)
        {
            // The array order must match the AudioClipId values.
            source.clip = clips[(int)clipId];
            source.Play();
        }
    }
}
