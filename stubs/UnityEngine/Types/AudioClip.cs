// Stand-in for Unity's AudioClip (Unity is not here): a named clip with no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
