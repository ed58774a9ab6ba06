using UnityEngine;

namespace TimeManagerEngine
{
    public class DDBonfireFire : MonoBehaviour
    {
        public void Init()
        {
        }
    }
}
