/*
 * Tests for the merchant. The first test moves the clock to just before 20:00 and turns the camera
 * so the merchant's arrival can be checked both while his spawn point is in view and after it
 * leaves view. The second test starts from a save where the merchant has been met, talks to him,
 * and checks which face texture goes with the line he says. It then checks that the shop opens and
 * the player is frozen.
 */
using UnityEngine;
using Xunit;

public class MerchantTests : GameTest
{
    [Fact]
    public void HeArrivesAtTwentyOnlyWhileHisSpawnPointIsOutOfView()
    {
        Start("LakeOphelia");
        // 20 * 3600 = 72000, so 71970 is 30 seconds before 20:00, and the one-second wait crosses
        // that hour.
        GameManager.Instance.currentTime = 20 * 3600 - 30;
        Do("look 90 0", "wait 1");
        Assert.True(GameManager.Instance.merchantArrived);
        // The arrival flag is already set, yet no active Merchant exists, and the test expects
        // FindActive to throw for that.
        Assert.Throws<System.ArgumentException>(() => Host.FindActive("Merchant"));
        // A second 90-degree turn is expected to take the spawn point out of view, so FindActive
        // must now succeed.
        Do("look 90 0", "wait 0.1");
        Host.FindActive("Merchant");
    }

    [Fact]
    public void AMetMerchantSaysOneOfHisLinesThenOpensTheShop()
    {
        LakeSave.Write(merchantMet: true);
        Start("LakeOphelia");
        Merchant merchant = Object.FindObjectOfType<Merchant>();
        Do("hold S 1", "press Return", "wait 0.1");
        string said = Shown("DialogueText");
        // The shown text is matched against the first line of each dialogue entry to find the
        // entry that was picked.
        Merchant.MerchantDialogue picked = System.Array.Find(merchant.merchantDialogues, d => d.dialogue[0] == said);
        Assert.NotNull(picked);
        // Texture 0 is the smiling face and texture 1 the other face.
        Assert.Equal(merchant.merchantTextures[picked.smiling ? 0 : 1], merchant.merchantMat.GetTexture("_MainTex"));

        Do("press Return", "wait 0.1");
        GameManager gm = GameManager.Instance;
        Assert.True(gm.merchantShop.activeSelf);
        Assert.True(gm.freezePlayer);
        // Once the shop is open, the face is back to texture 1 whatever line was said.
        Assert.Equal(merchant.merchantTextures[1], merchant.merchantMat.GetTexture("_MainTex"));
    }
}
