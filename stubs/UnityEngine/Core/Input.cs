// Stand-in for UnityEngine.Input and KeyCode (Unity is not here): no keyboard; a key is down only during the frame after Engine.PressKey.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        U = 117
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }
    }
}
