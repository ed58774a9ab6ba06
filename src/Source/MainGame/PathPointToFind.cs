/*
 * Defines PNT_NO_WAY as float.MaxValue, the largest finite float value.
 */
namespace TimeManagerEngine
{
    public static class PathPointToFind
    {
        public const float PNT_NO_WAY = float.MaxValue;
    }
}
