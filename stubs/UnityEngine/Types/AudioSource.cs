// Stand-in for Unity's AudioSource (Unity is not here): keeps clip, volume and play state; a played sound ends by the next frame.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private int m_PlayFrame = -1;
        private bool m_Paused;

        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying
        {
            get { return !m_Paused && PlayClock.IsCurrent(m_PlayFrame); }
        }

        public void Play()
        {
            m_Paused = false;
            m_PlayFrame = PlayClock.Frame;
        }

        public void Pause()
        {
            if (PlayClock.IsCurrent(m_PlayFrame))
            {
                m_Paused = true;
            }
        }

        public void UnPause()
        {
            if (m_Paused)
            {
                m_Paused = false;
                m_PlayFrame = PlayClock.Frame;
            }
        }

        public void Stop()
        {
            m_Paused = false;
            m_PlayFrame = -1;
        }
    }
}
