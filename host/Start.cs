/*
 * Prepares and starts the program in a fixed order. It resets Engine, makes sure the save folder
 * exists, and hands Engine the asset and save paths. It registers scenes, loads player data and
 * builds the cross-scene objects. Only then does it queue MainMenu and load Loader. Frames are
 * stepped until Loader is left, a quit is requested or a frame cap is hit, and then Engine runs on
 * for 1.5 more.
 */
using System;
using System.IO;
using TimeManagerEngine;
using UnityEngine;

namespace Host
{
    // Unity's part at start-up: paths, scenes, the objects kept across scenes, then the Loader as the splash scene leaves it.
    public static class Start
    {
        public static string DefaultSaveFolder
        {
            // Points to the ".program-save" folder inside the user's home directory.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".program-save"); }
        }

        public static string StreamingAssets
        {
            get
            {
                // Walks upward from the base directory, starting with the base directory itself,
                // and returns the first src/Assets/StreamingAssets it finds. For example, from
                // /a/bin it checks /a/bin, then /a, then /.
                for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, "src", "Assets", "StreamingAssets");
                    if (Directory.Exists(path))
                    {
                        return path;
                    }
                }
                // Used when no ancestor has the folder; this path is built from the current
                // directory and is not checked for existence.
                return Path.Combine(Directory.GetCurrentDirectory(), "src", "Assets", "StreamingAssets");
            }
        }

        public static void Boot(string saveFolder)
        {
            Engine.Reset();
            // CreateDirectory does nothing if the folder already exists. It runs before SetPaths
            // and Player.I.Load, so the folder is present when they use it.
            Directory.CreateDirectory(saveFolder);
            Engine.SetPaths(StreamingAssets, saveFolder);
            Scenes.Register();
            Player.I.Load();
            Engine.Build(GlobalObjects.Create);
            // The next scene is stored before Loader is loaded, so the value is already in place
            // when the Loader scene runs.
            Player.I.NextScene = "MainMenu";
            Application.LoadLevel("Loader");
            Engine.Frame();
            RunUntilLoaded();
        }

        public static void RunUntilLoaded()
        {
            // Caps the wait at 30 * 60 = 1800 frames. The loop ends early once the active scene is
            // no longer Loader or a quit has been requested.
            for (int frame = 0; frame < 30 * 60 && Engine.ActiveSceneName == "Loader" && !Engine.QuitRequested; frame++)
            {
                Engine.Frame();
            }
            Engine.Run(1.5f);
        }
    }
}
