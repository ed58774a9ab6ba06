/*
 * Offers helpers that boot the game, send host commands and read objects back by path, which the
 * test classes build on. Play.Do and Play.WaitFor fail a test if the engine counted any exception.
 * Tests run one at a time because of the assembly's CollectionBehavior attribute, and they all
 * work on the same singletons such as Player.I.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Starts the game through the host with a fresh save folder and drives it with the host's commands.
    public static class Play
    {
        /// <summary>
        /// Each call makes a new folder under the temp path, named with a GUID in "N" format (32
        /// hex digits, no hyphens), so saves from different tests never meet.
        /// </summary>
        public static string NewSave()
        {
            string folder = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Boot(string saveFolder = null)
        {
            // A null save folder means a fresh one. A given folder is reused as it is, which is
            // how tests restart on an earlier save.
            saveFolder = saveFolder ?? NewSave();
            Start.Boot(saveFolder);
            return saveFolder;
        }

        /// <summary>
        /// Runs the commands in order and joins their answers, one per line. The exception count is
        /// checked once after all the commands, not after each one.
        /// </summary>
        public static string Do(params string[] commands)
        {
            string answers = "";
            foreach (string command in commands)
            {
                answers += Commands.Execute(command) + "\n";
            }
            Assert.Equal(0, Engine.ExceptionCount);
            return answers;
        }

        public static string Show(string path)
        {
            return Commands.Execute("show " + path);
        }

        /// <summary>
        /// Fails with the path in the message when nothing is found. GetComponent can still return
        /// null if the object lacks T.
        /// </summary>
        public static T Find<T>(string path) where T : Component
        {
            GameObject go = Commands.Find(path);
            Assert.True(go != null, "nothing at " + path);
            return go.GetComponent<T>();
        }

        public static string Text(string path)
        {
            return Find<tk2dTextMesh>(path).text;
        }

        /// <summary>
        /// Counts an object as shown whenever its path resolves. Closed windows and removed objects
        /// no longer resolve.
        /// </summary>
        public static bool Shown(string path)
        {
            return Commands.Find(path) != null;
        }

        /// <summary>
        /// Expects the first-start name panel on this folder, because the name is typed straight
        /// into it.
        /// </summary>
        public static string NewPlayer(string name, string saveFolder = null)
        {
            string save = Boot(saveFolder);
            Do("type MainMenu/Windows/NewPlayerPanel/NameInput " + name, "click MainMenu/Windows/NewPlayerPanel/OK");
            return save;
        }

        /// <summary>
        /// Steps up to 30 frames for each second of budget, so the default 60 gives 1800 frames. It
        /// stops early once done is true, then asserts done and that no exception was counted.
        /// </summary>
        public static void WaitFor(Func<bool> done, float seconds = 60)
        {
            for (int frame = 0; frame < 30 * seconds && !done(); frame++)
            {
                Engine.Frame();
            }
            Assert.True(done());
            Assert.Equal(0, Engine.ExceptionCount);
        }

        public static bool Idle()
        {
            // Idle means the worker queue is empty and nothing is in progress.
            return TimeManagerEngine.ActionsQueueManager.I.actionsQueue.Count == 0 && TimeManagerEngine.ActionsQueueManager.I.actionsInProgress.Count == 0;
        }

        public static void StartLevel(int level)
        {
            // Loading the Loader scene with NextScene set to MetaMap puts the map up with this
            // level current. Play on the map then loads the level scene.
            TimeManagerEngine.Player.I.CurrentLevel = level;
            TimeManagerEngine.Player.I.NextScene = "MetaMap";
            Application.LoadLevel("Loader");
            Engine.Frame();
            Start.RunUntilLoaded();
            Do("click MetaMap/Panel/PlayButton");
            Start.RunUntilLoaded();
            Assert.Equal("Game_temp", Engine.ActiveSceneName);
        }
    }
}
