// Stand-in for Unity's AnimationClip (Unity is not here): a named clip with no curves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }
}
