// Stand-in for Unity's AudioSource (Unity is not here): keeps clip, volume, loop and play state; a played clip ends after its length, or by the next frame, unless it loops.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private int m_PlayFrame = -1;
        private float m_PlayTime;
        private bool m_Paused;

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying
        {
            get { return !m_Paused && m_PlayFrame >= 0 && (PlayClock.IsCurrent(m_PlayFrame) || (clip != null && (loop || Time.time < m_PlayTime + clip.length))); }
        }

        public void Play()
        {
            m_Paused = false;
            m_PlayFrame = PlayClock.Frame;
            m_PlayTime = Time.time;
        }

        public void Pause()
        {
            if (isPlaying)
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
