// Stand-in for Unity's SpriteRenderer (Unity is not here): keeps its sprite and colour.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
