using UnityEngine;

namespace TimeManagerEngine
{
    public class EffectResourcesGroup : MonoBehaviour
    {
        public ResourcesAmount resources = new ResourcesAmount();
        public EffectType effectType;

        public void Play(ResourcesAmount resources, Vector3 position, EffectType effectType)
        {
            this.resources = new ResourcesAmount(resources);
            this.effectType = effectType;
            transform.position = position;
            GetComponent<EffectBase>().Play();
        }
    }
}
