// Stand-in helper for Unity's playback timing (Unity is not here): what is played ends by the next frame.
namespace UnityEngine
{
    internal static class PlayClock
    {
        public static int Frame
        {
            get { return Time.frameCount; }
        }

        public static bool IsCurrent(int startFrame)
        {
            return startFrame >= 0 && Frame <= startFrame;
        }
    }
}
