using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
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

    /// <summary>
    /// Return through the intro's five screens to the title menu; ToOptions then opens Options.
    /// </summary>
    protected static readonly string[] ToTitle = Enumerable.Repeat("press Return", 5).ToArray();
    protected static readonly string[] ToOptions = ToTitle.Concat(new[] { "press DownArrow", "press Return" }).ToArray();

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

    /// <summary>
    /// The text the active object of that name shows.
    /// </summary>
    protected static string Shown(string name)
    {
        return Host.FindActive(name).GetComponent<TMP_Text>().text;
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

/// <summary>
/// A lake save file written before the start, with every key GameManager.LoadGame reads.
/// </summary>
public static class LakeSave
{
    public static void Write(float wallet = 0, bool merchantMet = false, string[] held = null, string[] caught = null,
        string[] lures = null, string[] rods = null, float luck = 0)
    {
        ES3.Save("acquiredLures", new List<string>(lures ?? new[] { "Smile Ball" }));
        ES3.Save("acquiredRods", new List<string>(rods ?? new[] { "Ol' Reliable" }));
        ES3.Save("merchantArrived", true);
        ES3.Save("merchantMet", merchantMet);
        ES3.Save("wallet", wallet);
        ES3.Save("currentLure", "Smile Ball");
        ES3.Save("maxDepth", 3f);
        ES3.Save("attractiveness", 1f);
        ES3.Save("weight", 1f);
        ES3.Save("currentRod", "Ol' Reliable");
        ES3.Save("maxDistance", 25f);
        ES3.Save("luckBonus", luck);
        ES3.Save("heldFish", new List<string>(held ?? new string[0]));
        ES3.Save("caughtFish", new List<string>(caught ?? new string[0]));
    }
}
