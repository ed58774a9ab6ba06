// Stand-in for UnityEngine.Random (Unity is not here): System.Random; the int range excludes max, the float range includes it.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return s_Random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }
}
