// Stand-in for Unity's AudioClip (Unity is not here): a named clip with no samples, only a length in seconds.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }
}
