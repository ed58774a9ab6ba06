using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public static class DDObjectsPool
    {
        public static event Action<string> LizardActivate;
        public static event Action<string> ClawActivate;

        public static void DestroyClaw(GameObject claw)
        {
        }

        public static void DestroyGremlin(GameObject gremlin)
        {
        }
    }
}
