// Stand-in for Unity's Material (Unity is not here): keeps its colour and main texture.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }
}
