using UnityEngine;

namespace TimeManagerEngine
{
    public class EffectManager : wqLocalSingletonBehaviour<EffectManager>
    {
        public EffectBase CreateEffect(EffectType type, bool autoPlay)
        {
            return null;
        }

        public EffectBase CreateEffect(EffectType type, Vector3 position, Transform parent, bool autoPlay)
        {
            return null;
        }

        public bool CanFinishLevel()
        {
            return true;
        }
    }
}
