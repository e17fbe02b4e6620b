/*
 * Starts from a save with two lures, two rods and a caught Perch, then opens the inventory with
 * Tab. Equipping an owned lure copies its stats, while an unowned lure changes nothing. The rod
 * arrows lead to Long Reach. The Fishpedia shows uncaught fish as ???? and Perch on page 2.
 * Closing the inventory saves the lure and rod.
 */
using Xunit;

public class InventoryTests : GameTest
{
    [Fact]
    public void PointingAtOwnedLuresAndRodsEquipsThemTheFishpediaShowsCaughtFishAndClosingSaves()
    {
        LakeSave.Write(lures: new[] { "Smile Ball", "Frog Popper" }, rods: new[] { "Ol' Reliable", "Long Reach" }, caught: new[] { "Perch" });
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        Do("press Tab", "wait 0.5", "point FrogPopper");
        Assert.Contains("Frog Popper", Shown("Info"));
        Do("press Return");
        Assert.Equal("Frog Popper", gm.currentLure);
        Assert.Equal(1.5f, gm.maxDepth);
        Assert.Equal(0.5f, gm.weight);
        Assert.Equal(1.5f, gm.attractiveness);

        Do("point SilverSpoon", "press Return");
        // Silver Spoon is not in the save's lures, so choosing it leaves Frog Popper equipped.
        Assert.Equal("Frog Popper", gm.currentLure);

        Do("point RodArrow_L", "press Return", "point LongReach", "press Return");
        Assert.Equal("Long Reach", gm.currentRod);
        Assert.Equal(35, gm.maxDistance);
        Host.FindActive("RodEquipped");

        Do("point Fishpedia_InteractionTrigger", "press Return", "wait 1");
        // Page 1 holds a fish that was never caught; the next page is Perch, the only caught fish.
        Assert.Equal("????", Shown("FishName"));
        Do("press D");
        Assert.Equal("Perch", Shown("FishName"));
        Assert.Equal("2/9", Shown("FishPage"));

        Do("press Backspace", "wait 0.6", "press Tab", "wait 0.3");
        Assert.False(gm.inventory.activeSelf);
        // ES3.Load with no file name reads the default file that LakeSave wrote to.
        Assert.Equal("Frog Popper", ES3.Load<string>("currentLure"));
        Assert.Equal("Long Reach", ES3.Load<string>("currentRod"));
    }
}
