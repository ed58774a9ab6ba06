// Stand-in for Unity's MeshCollider (Unity is not here): a Collider that keeps state only.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
    }
}
