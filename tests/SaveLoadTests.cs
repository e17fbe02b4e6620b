using System.Collections.Generic;
using UnityEngine;
using Xunit;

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

public class SaveLoadTests : GameTest
{
    [Fact]
    public void NewGameKeepsTheSceneValuesAndItsSavedProgressLoadsAtTheNextStart()
    {
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        Assert.False(ES3.FileExists());
        Assert.Equal(new[] { "Smile Ball" }, gm.acquiredLures);
        Assert.Equal(25, gm.maxDistance);

        gm.wallet = 75;
        gm.heldFish.Add("Carp");
        Do("press Tab", "wait 0.5", "press Tab", "wait 0.5");
        Assert.Equal(75, ES3.Load<float>("wallet"));

        Engine.Reset();
        Start("LakeOphelia");
        gm = GameManager.Instance;
        Assert.Equal(75, gm.wallet);
        Assert.Equal(new[] { "Carp" }, gm.heldFish);
        Assert.Equal(new[] { "Ol' Reliable" }, gm.acquiredRods);
    }
}
