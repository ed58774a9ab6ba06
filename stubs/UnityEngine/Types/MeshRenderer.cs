// Stand-in for Unity's MeshRenderer (Unity is not here): a Renderer that keeps state only.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
