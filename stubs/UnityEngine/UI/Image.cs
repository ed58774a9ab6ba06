// Stand-in for Unity's UI.Image (Unity is not here): keeps its sprite.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }
}
