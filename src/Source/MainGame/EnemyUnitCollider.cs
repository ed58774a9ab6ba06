using UnityEngine;

namespace TimeManagerEngine
{
    /// <summary>
    /// An empty marker component with no fields or behaviour of its own.
    /// </summary>
    public class EnemyUnitCollider : MonoBehaviour
    {
    }
}
