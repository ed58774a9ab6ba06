// Stand-in for Unity's SkinnedMeshRenderer (Unity is not here): a Renderer that keeps state only.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
