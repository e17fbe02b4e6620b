using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with its saves in a fresh temporary folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Everything the game printed (Debug.Log lines and the exceptions the engine caught).
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Reset();
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
    }

    /// <summary>
    /// Starts the game in the given scene after any save files a test wrote.
    /// </summary>
    protected void Start(string scene = "Title")
    {
        Host.Start(scene);
    }

    protected void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Host.Do(c);
        }
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(saveFolder, true);
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
