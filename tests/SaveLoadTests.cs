/*
 * Tests that a new game keeps the default values set in the scene without writing a save file. It
 * also checks that progress saved during play is loaded at the next start.
 */
using UnityEngine;
using Xunit;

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
        // Opening and then closing the inventory with Tab is what writes the save here.
        Do("press Tab", "wait 0.5", "press Tab", "wait 0.5");
        Assert.Equal(75, ES3.Load<float>("wallet"));

        // Reset and a second Start act as a fresh launch, which reads the file written above.
        Engine.Reset();
        Start("LakeOphelia");
        gm = GameManager.Instance;
        Assert.Equal(75, gm.wallet);
        Assert.Equal(new[] { "Carp" }, gm.heldFish);
        Assert.Equal(new[] { "Ol' Reliable" }, gm.acquiredRods);
    }
}
