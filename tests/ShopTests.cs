/*
 * Tests the shop from a save holding $150 and two fish. A purchase takes money and marks the item
 * sold, a purchase the player can't afford does nothing, and selling pays and removes the fish.
 * Closing the shop unfreezes the player and writes the wallet and held fish to the save.
 */
using System.Collections.Generic;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void BuyingTakesMoneyUnlessPoorOrOwnedSellingPaysAndClosingSaves()
    {
        LakeSave.Write(wallet: 150, merchantMet: true, held: new[] { "Carp", "Minnow" });
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        // Walk to the merchant, step through his line, and wait for the shop to open.
        Do("hold S 1", "press Return", "wait 0.1", "press Return", "wait 0.7");
        Assert.Equal("Frog Popper", Shown("Row1"));
        Assert.Equal("Cost: $100", Shown("Price"));

        Do("press Return", "press Return");
        // 150 - 100 = 50 after the Frog Popper.
        Assert.Equal(50, gm.wallet);
        Assert.Contains("Frog Popper", gm.acquiredLures);
        Assert.Equal("SOLD", Shown("Sold1"));

        // Too little money: the Silver Spoon stays in the shop.
        Do("press S", "press Return");
        Assert.Equal("Cost: $200", Shown("Price"));
        Assert.Equal(50, gm.wallet);
        Assert.DoesNotContain("Silver Spoon", gm.acquiredLures);

        // Two more moves down scroll the list, so Silver Spoon is now shown in Row1 and Feather
        // Jig in Row3.
        Do("press S", "press S");
        Assert.Equal("Silver Spoon", Shown("Row1"));
        Assert.Equal("Feather Jig", Shown("Row3"));

        // The W presses go back up the list, D switches to the selling side, and S selects the row
        // that Return then sells.
        Do("press W", "press W", "press W", "press W", "press D", "press S");
        Assert.Equal("Carp", Shown("Row1"));
        Do("press Return");
        // 50 + 120 = 170, so the Carp sells for $120.
        Assert.Equal(170, gm.wallet);
        Assert.Equal(new[] { "Minnow" }, gm.heldFish);

        // Two Backspace presses close the shop, and closing it saves.
        Do("press Backspace", "press Backspace", "wait 0.3");
        Assert.False(gm.merchantShop.activeSelf);
        Assert.False(gm.freezePlayer);
        Assert.Equal(170, ES3.Load<float>("wallet"));
        Assert.Equal(new List<string> { "Minnow" }, ES3.Load<List<string>>("heldFish"));
    }
}
