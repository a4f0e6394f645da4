/*
 * Gives each xUnit test a fresh game: a new PlayerPrefs file in the temp folder, captured console
 * output, then Game.Begin. Dispose restores the console and deletes the file. Parallel runs are
 * off because the prefs path, the console and Engine are shared static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with its own PlayerPrefs file, and keeps what it prints.</summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        // Must be set before Game.Begin: the stub reloads its values whenever path differs from
        // the one last loaded.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Console.SetOut(output);
        Game.Begin();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Game.Command(command);
    }

    protected static GameObject Object(string name) => Engine.Objects.First(g => g.name == name);
    protected static T Seen<T>(string name) => Object(name).GetComponent<T>();
    protected static GameController Controller => Game.Find<GameController>();
    /// <summary>
    /// Splits the captured output on newlines and trims each matching line, which also drops a
    /// trailing carriage return.
    /// </summary>
    protected string[] Printed(string start) => output.ToString().Split('\n').Where(l => l.StartsWith(start)).Select(l => l.Trim()).ToArray();
}
