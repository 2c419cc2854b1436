using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: does the engine's part. Loads build index 0, then reads commands from standard
    /// input, one a line, until "quit" or the end of the input.
    /// </summary>
    public static class Program
    {
        /// <summary>The scene table, by build index.</summary>
        public static void InstallScenes()
        {
            Engine.Scenes = new Action[] { BootScene.Build, MenuScene.Build, GameScene.Build };
        }

        public static void Main(string[] args)
        {
            string prefs = Environment.GetEnvironmentVariable("PLAYER_PREFS");
            if (!string.IsNullOrEmpty(prefs)) PlayerPrefs.FilePath = prefs;
            InstallScenes();
            Engine.LoadLevel(0);
            Commands commands = new Commands();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!commands.Execute(line)) break;
            }
        }
    }
}
