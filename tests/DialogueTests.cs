/*
 * Walking near the merchant rather than the tent makes Submit open the merchant's dialogue. The
 * first line appears whole, and the second line types out until a press completes it and the next
 * marker shows. The last press closes the dialogue and marks the merchant as met.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
    [Fact]
    public void SubmitUsesTheNearestInteractableAndItsDialogueTypesSkipsAdvancesAndCloses()
    {
        // The default save has merchantArrived true and merchantMet false, so the merchant is
        // present and meeting it is a change the test can see.
        LakeSave.Write();
        Start("LakeOphelia");
        Do("hold S 1");
        Assert.True(Object.FindObjectOfType<Merchant>().nearPlayer);
        Assert.False(Object.FindObjectOfType<CampTent>().nearPlayer);

        // The press that starts a dialogue also skips its first line's typing.
        Do("press Return", "wait 0.1");
        TMP_Text line = Host.FindActive("DialogueText").GetComponent<TMP_Text>();
        Assert.Equal("Oh! A customer, at this hour.", line.text);
        Host.FindActive("DialogueNext");

        Do("press Return", "wait 0.1");
        Assert.Equal("Fish for coin, coin for lures. Have a look.", line.text);
        // The line is still typing: fewer characters are visible than the text holds, and the next
        // marker is not shown yet.
        Assert.True(line.maxVisibleCharacters < line.text.Length);
        Assert.Throws<System.ArgumentException>(() => Host.FindActive("DialogueNext"));
        // This press finishes the typing instead of moving to the next line.
        Do("press Return", "wait 0.1");
        Assert.True(line.maxVisibleCharacters >= line.text.Length);
        Host.FindActive("DialogueNext");

        Do("press Return", "wait 0.1");
        Assert.False(GameManager.Instance.readingText);
        Assert.False(line.gameObject.activeInHierarchy);
        Assert.True(GameManager.Instance.merchantMet);
    }
}
