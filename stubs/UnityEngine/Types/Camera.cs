// Stand-in for Unity's Camera (Unity is not here): keeps aspect and target texture; Render draws nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect = 1.6f;
        public RenderTexture targetTexture;
        public int renderCount;

        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public void Render()
        {
            renderCount++;
        }
    }
}
