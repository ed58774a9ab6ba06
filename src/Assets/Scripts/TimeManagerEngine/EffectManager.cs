/*
 * Spawns effect instances from a prefab list keyed by EffectType and reports whether any
 * resource-group effect under this object still plays.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class EffectManager : wqLocalSingletonBehaviour<EffectManager>
    {
        public List<EffectBase> prefabs = new List<EffectBase>();

        public EffectBase CreateEffect(EffectType type, bool autoPlay)
        {
            return CreateEffect(type, transform.position, null, autoPlay);
        }

        public EffectBase CreateEffect(EffectType type, Vector3 position, Transform parent, bool autoPlay)
        {
            // The first prefab with a matching type is used; the list must hold one for each
            // requested type.
            EffectBase prefab = prefabs.Find(a => a.type == type);
            EffectBase effect = Instantiate(prefab, parent != null ? parent : transform);
            effect.transform.position = position;
            if (autoPlay)
            {
                effect.Play();
            }
            return effect;
        }

        public bool CanFinishLevel()
        {
            // Only children of this object are checked, so an effect created under another parent
            // does not hold back the level end.
            foreach (EffectResourcesGroup group in GetComponentsInChildren<EffectResourcesGroup>())
            {
                if (group.GetComponent<EffectBase>().IsPlaying)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
