/*
 * Plays a timed effect and destroys its object once duration seconds of scaled frame time pass; a
 * duration of zero or less keeps it playing until Stop is called.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class EffectBase : MonoBehaviour
    {
        public EffectType type;
        public float duration;

        private float playTime;

        public bool IsPlaying { get; protected set; }

        public void Play()
        {
            playTime = 0;
            IsPlaying = true;
        }

        public void Stop()
        {
            IsPlaying = false;
            Destroy(gameObject);
        }

        private void Update()
        {
            if (!IsPlaying || duration <= 0)
            {
                return;
            }

            playTime += Time.deltaTime;
            if (playTime >= duration)
            {
                Stop();
            }
        }
    }
}
