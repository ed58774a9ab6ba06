/*
 * Forwards each call to the Worker held in target and, for the pick, hammer and axe effects, also
 * plays a matching sound through AudioManager.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class WorkerAnimationEvents : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before any method except Spawn_TakeEffect runs, since those methods
        /// dereference it.
        /// </summary>
        public Worker target;

        public void WaterHitFinished()
        {
            target.WaterHitFinished();
        }

        public void Spawn_PickEffect()
        {
            target.Spawn_PickEffect();
            AudioManager.I.PlaySound(AudioClipId.sound_worker_mine, 0f);
        }

        public void Spawn_HummerEffect()
        {
            target.Spawn_HummerEffect();
            AudioManager.I.PlaySound(AudioClipId.sound_worker_build, 0f);
        }

        public void Spawn_AxeEffect()
        {
            target.Spawn_AxeEffect();
            AudioManager.I.PlaySound(AudioClipId.sound_worker_cut, 0f);
        }

        public void Spawn_TakeEffect()
        {
            
            // Only the sound plays here; the Worker is not called.
            AudioManager.I.PlaySound(AudioClipId.sound_farming_resources, 0f);
        }

    }
}
