// Stand-in for UnityEngine.Time (Unity is not here): a fixed frame of 1/30 s; time is the game time of the current frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }

        public static float time
        {
            get { return (float)Engine.s_Time; }
        }

        public static int frameCount
        {
            get { return Engine.s_FrameCount; }
        }
    }
}
