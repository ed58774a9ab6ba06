/*
 * Destroys claw and gremlin objects and then raises a static event with a fixed activation string
 * for each. The events are static, so subscribers stay attached until they remove themselves.
 */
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
            UnityEngine.Object.Destroy(claw);
            // The event is only raised when at least one handler is attached; the object is
            // destroyed either way.
            if (ClawActivate != null)
            {
                ClawActivate("ClawActivation");
            }
        }

        public static void DestroyGremlin(GameObject gremlin)
        {
            UnityEngine.Object.Destroy(gremlin);
            if (LizardActivate != null)
            {
                LizardActivate("LizardActivation");
            }
        }
    }
}
