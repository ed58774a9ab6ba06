/*
 * Holds a particle system that Init starts playing; fire must be assigned before Init is called.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class DDBonfireFire : MonoBehaviour
    {
        public ParticleSystem fire;

        public void Init()
        {
            fire.Play();
        }
    }
}
