/*
 * Moves its object to the given position and starts the EffectBase on that object.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class EffectResourcesGroup : MonoBehaviour
    {
        public void Play(ResourcesAmount resources, Vector3 position, EffectType effectType)
        {
            transform.position = position;
            GetComponent<EffectBase>().Play();
        }
    }
}
