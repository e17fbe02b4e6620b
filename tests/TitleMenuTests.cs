/*
 * Tests the title menu: selection stops at the ends instead of wrapping, the options open and
 * close, Start loads the lake scene with a loading flag set during the load, and Quit requests
 * that the game exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Job 2: the title menu moves without wrapping, opens the options and starts or quits the game.
/// </summary>
public class TitleMenuTests : GameTest
{
    [Fact]
    public void MenuOpensOptionsThenStartsTheLake()
    {
        Start();
        Do(ToTitle);
        TitleController title = Object.FindObjectOfType<TitleController>();
        // Three presses down from 0 stop at 2, the last entry, so the menu does not wrap.
        Do("press DownArrow", "press DownArrow", "press DownArrow");
        Assert.Equal(2, title.currentSelection);
        // Going up to 1 and pressing Return opens the audio options in place of the menu.
        Do("press UpArrow", "press Return");
        Assert.Contains("MenuTitle: Audio", Host.Show());
        Assert.DoesNotContain("Start: Start", Host.Show());
        Do("press Escape");
        Assert.Contains("Start: Start", Host.Show());
        // Going up to 0 and pressing Return chooses Start, which takes a few seconds to load.
        Do("press UpArrow", "press Return", "wait 1");
        Assert.True(Options.Instance.loadingScene);
        Do("wait 3.2");
        Assert.Equal("LakeOphelia", SceneManager.GetActiveScene().name);
        Assert.False(Options.Instance.loadingScene);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Start();
        Do(ToTitle);
        // Two presses down reach entry 2, Quit.
        Do("press DownArrow", "press DownArrow", "press Return");
        Assert.True(Engine.QuitRequested);
    }
}
