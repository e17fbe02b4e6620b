/*
 * Tests that Escape opens options and freezes the player, that a second Escape closes them and
 * unfreezes the player, and that Escape opens nothing while the inventory is open.
 */
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void PauseOpensOptionsOnlyWhenThePlayerIsFreeAndClosingFreesThem()
    {
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        Do("press Escape");
        Assert.True(Options.Instance.optionsScreen.activeSelf);
        Assert.True(gm.freezePlayer);

        Do("press Escape");
        Assert.False(Options.Instance.optionsScreen.activeSelf);
        Assert.False(gm.freezePlayer);

        // Tab opens the inventory first, so Escape here must leave the inventory up and the
        // options closed.
        Do("press Tab", "wait 0.5", "press Escape");
        Assert.True(gm.inventory.activeSelf);
        Assert.False(Options.Instance.optionsScreen.activeSelf);
    }
}
