using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine afresh with its own prefs file, boots as the player does, and
/// reads what was printed.
/// </summary>
public abstract class Harness : IDisposable
{
    readonly StringWriter _log = new StringWriter();
    readonly TextWriter _console = Console.Out;
    readonly Host.Commands _commands = new Host.Commands();
    protected readonly string PrefsFile = Path.GetTempFileName();

    protected Harness()
    {
        Engine.Reset();
        PlayerPrefs.FilePath = PrefsFile;
        Host.Program.InstallScenes();
        Console.SetOut(_log);
    }

    /// <summary>Loads build index 0 and runs until the menu is up.</summary>
    protected void Boot()
    {
        Engine.LoadLevel(0);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Boots and loads the game scene with the course, as the menu does.</summary>
    protected void Load(int course)
    {
        Boot();
        PlayerPrefs.SetString(Prefs.LEVEL, "Course_" + course);
        Engine.LoadLevel(2);
        Run("wait 0.1");
    }

    /// <summary>Loads the course, starts it from the briefing and waits for the driver's walk.</summary>
    protected void Play(int course)
    {
        Load(course);
        Run("click BriefingScreen/Start", "wait 3.5");
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) _commands.Execute(line);
    }

    protected string Log { get { return _log.ToString(); } }

    protected static GameObject Find(string path) { return Engine.Find(path); }

    public void Dispose()
    {
        Console.SetOut(_console);
        Engine.Reset();
        File.Delete(PrefsFile);
    }
}
