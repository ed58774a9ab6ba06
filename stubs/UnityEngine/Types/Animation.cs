// Stand-in for Unity's legacy Animation (Unity is not here): keeps the clip played; isPlaying lasts until the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
        private int m_PlayFrame = -1;

        public AnimationClip clip;
        public string playedClipName;

        public bool isPlaying
        {
            get { return PlayClock.IsCurrent(m_PlayFrame); }
        }

        /// <summary>
        /// Here an unknown name makes a new empty clip. Unity gives null.
        /// </summary>
        public AnimationClip GetClip(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            AnimationClip found;
            if (!m_Clips.TryGetValue(name, out found))
            {
                found = new AnimationClip { name = name };
                m_Clips = new Dictionary<string, AnimationClip>(m_Clips) { [name] = found };
            }
            return found;
        }

        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            return Play(clip.name);
        }

        /// <summary>
        /// Here any non-empty name gives true. Unity gives false when no clip has that name.
        /// </summary>
        public bool Play(string animation)
        {
            if (string.IsNullOrEmpty(animation))
            {
                return false;
            }
            playedClipName = animation;
            m_PlayFrame = PlayClock.Frame;
            return true;
        }

        public void Stop()
        {
            m_PlayFrame = -1;
        }
    }
}
