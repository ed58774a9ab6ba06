// Stand-in for Unity's ParticleSystem (Unity is not here): keeps play state; a played effect ends by the next frame.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private int m_PlayFrame = -1;

        public bool isPlaying
        {
            get { return PlayClock.IsCurrent(m_PlayFrame); }
        }

        public void Play()
        {
            m_PlayFrame = PlayClock.Frame;
        }

        public void Stop()
        {
            m_PlayFrame = -1;
        }
    }
}
