/*
 * LaunchEvent shows the hint object, but only while Player.I.TutorialEnabled is true; otherwise
 * the hint is left unchanged.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class TutorialImplementation : MonoBehaviour
    {
        public GameObject hint;

        public virtual void LaunchEvent()
        {
            if (Player.I.TutorialEnabled)
            {
                hint.SetActive(true);
            }
        }
    }
}
