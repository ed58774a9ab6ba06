using UnityEngine;

namespace TimeManagerEngine
{
    public class EffectBase : MonoBehaviour
    {
        public bool IsPlaying { get; protected set; }

        public void Stop()
        {
        }
    }
}
