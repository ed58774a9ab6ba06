// Stand-in for UnityEngine.Cursor and CursorMode (Unity is not here): keeps the cursor texture set, draws nothing.
namespace UnityEngine
{
    public enum CursorMode
    {
        Auto = 0,
        ForceSoftware = 1
    }

    public static class Cursor
    {
        internal static Texture2D s_Texture;
        internal static Vector2 s_Hotspot;
        internal static CursorMode s_Mode;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            s_Texture = texture;
            s_Hotspot = hotspot;
            s_Mode = cursorMode;
        }
    }
}
