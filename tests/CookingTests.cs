/*
 * Cooking with five fish held: three picks are refused and nothing is taken. A fourth pick makes
 * an Average Dish, uses up the four picked fish, sets luck 0.15 and unlocks an achievement, then
 * the luck message and closing free the player. With no fish held the pot opens showing Nothing
 * and closes again.
 */
using Xunit;

public class CookingTests : GameTest
{
    [Fact]
    public void FourPickedFishCookIntoADishByTheirValueThreeAreRefused()
    {
        LakeSave.Write(held: new[] { "Minnow", "Perch", "Carp", "Pike", "Eel" });
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        Do("hold D 1", "press Return");
        Assert.True(gm.cookingMenu.activeSelf);
        Do("press Return", "press S", "press Return", "press S", "press Return");
        // Three Returns picked three fish, so the counter shows three of the four needed.
        Assert.Equal("Fish: 3/4", Shown("FishCount"));

        // Three fish are not enough to cook.
        Do("press A", "press Return", "wait 3.5");
        // FindActive throws when the object is not active, so this line alone asserts that the
        // cooking UI is still open after the refusal.
        Host.FindActive("CookingUI");
        Assert.Equal(5, gm.heldFish.Count);

        Do("press D", "press S", "press Return", "press A", "press Return", "wait 3.5");
        Assert.Equal("You Made:\nAverage Dish!", Shown("DishResult"));
        Host.FindActive("AverageDish");
        Assert.Equal(0.15f, gm.luckBonus);
        // The four picked fish are gone; Eel was never picked and is the only one left.
        Assert.Equal(new[] { "Eel" }, gm.heldFish);
        Assert.Contains("NEW_ACHIEVEMENT_1_6", Options.Instance.achievements);

        Do("press Return", "wait 5.5");
        Assert.Equal("You feel fairly lucky.", Shown("Luck"));
        Do("press Return", "wait 0.1");
        Assert.False(gm.cookingMenu.activeSelf);
        Assert.False(gm.freezePlayer);
    }

    [Fact]
    public void ThePotOpensAndClosesWithNoFishHeld()
    {
        Start("LakeOphelia");
        Do("hold D 1", "press Return", "wait 0.2");
        // With nothing held the pot shows Nothing instead of a fish name, and two Backspaces close
        // it.
        Assert.Equal("Nothing", Shown("FishName"));
        Do("press Backspace", "press Backspace");
        Assert.False(GameManager.Instance.cookingMenu.activeSelf);
        Assert.False(GameManager.Instance.freezePlayer);
    }
}
