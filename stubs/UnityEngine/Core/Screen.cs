// Stand-in for UnityEngine.Screen and Resolution (Unity is not here): the window size as state only.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;

        public override string ToString()
        {
            return width + " x " + height;
        }
    }

    public static class Screen
    {
        private static readonly Resolution[] s_Resolutions =
        {
            new Resolution { width = 1280, height = 800 },
            new Resolution { width = 1920, height = 1080 }
        };

        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 800;

        public static bool fullScreen { get; set; }

        public static Resolution[] resolutions
        {
            get { return (Resolution[])s_Resolutions.Clone(); }
        }

        /// <summary>
        /// Here the new size takes effect at once. Unity switches resolution only after the current
        /// frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
