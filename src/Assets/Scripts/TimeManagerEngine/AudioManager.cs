using System;

namespace TimeManagerEngine
{
    public class AudioManager : wqGlobalSingletonBehaviour<AudioManager>
    {
        public event Action OnExtrasMusicStopPlaying;

        public void PlayMusic(AudioClipId clipId)
        {
        }

        public void PlayMusic(int level)
        {
        }

        public void PlaySound(AudioClipId clipId, float delay = 0)
        {
        }

        public void StartPlayExtrasMusic(AudioClipId clipId)
        {
        }

        public void StopPlayExtrasMusic()
        {
        }

        public void StopAllTasks()
        {
        }
    }
}
