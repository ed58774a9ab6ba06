using UnityEngine;

namespace TimeManagerEngine
{
    public class TutorialImplementation : MonoBehaviour
    {
        public virtual void LaunchEvent()
        {
        }
    }
}
