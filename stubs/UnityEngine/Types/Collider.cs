// Stand-in for Unity's Collider (Unity is not here): keeps enabled only.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
