// Stand-in for Unity's RenderTexture (Unity is not here): keeps its size and depth.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public bool Create()
        {
            return true;
        }
    }
}
