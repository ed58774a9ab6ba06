// Stand-in for UnityEngine.Application, RuntimePlatform and SystemLanguage (Unity is not here): paths set by the host, a desktop platform, legacy scene loading through Engine.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        French = 14,
        German = 15,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Polish = 27,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        Turkish = 37,
        Ukrainian = 38,
        Unknown = 42
    }

    public static class Application
    {
        /// <summary>
        /// These paths sit under the app's base directory, unlike Unity's per-platform locations.
        /// </summary>
        internal static string s_StreamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        internal static string s_PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static string streamingAssetsPath
        {
            get { return s_StreamingAssetsPath; }
        }

        public static string persistentDataPath
        {
            get { return s_PersistentDataPath; }
        }

        public static bool isPlaying
        {
            // Always true in this stub; Unity gives false in the editor outside Play Mode.
            get { return true; }
        }

        public static RuntimePlatform platform
        {
            // Fixed here, as is systemLanguage; Unity reports the real platform and language.
            get { return RuntimePlatform.WindowsPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        public static int loadedLevel
        {
            get { return Engine.ActiveSceneIndex; }
        }

        public static string loadedLevelName
        {
            get { return Engine.ActiveSceneName; }
        }

        public static void Quit()
        {
            Engine.RequestQuit();
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name);
        }

        public static void LoadLevel(int index)
        {
            Engine.RequestLoad(Engine.SceneNameAt(index));
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Engine.RequestLoadAsync(levelName);
        }
    }
}
