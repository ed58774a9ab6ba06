/*
 * Boots the game with a save folder, then reads commands from standard input one line at a time
 * and prints each non-empty answer, until input ends or Engine.QuitRequested is set.
 */
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string saveFolder = Start.DefaultSaveFolder;
            // A later '--save <folder>' overrides an earlier one. A final '--save' with no value
            // is ignored, because the loop stops before the last argument.
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--save")
                {
                    saveFolder = args[i + 1];
                }
            }
            Start.Boot(saveFolder);
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string answer = Commands.Execute(line);
                if (answer.Length > 0)
                {
                    Console.WriteLine(answer);
                }
            }
            return 0;
        }
    }
}
