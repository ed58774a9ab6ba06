// Stand-in for UnityEngine.Debug (Unity is not here): the log goes to standard error.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes to standard error, not Unity's Console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.Error.WriteLine(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }
}
