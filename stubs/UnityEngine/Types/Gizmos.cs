// Stand-in for Unity's Gizmos (Unity is not here): keeps the colour; drawing does nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
