/*
 * Tests the misc menu's confirmation prompt. In the title menu, No closes the prompt, Yes on
 * delete removes the save and closes Options, and Yes on the entry above asks the engine to quit.
 * On a fresh install, Yes still closes the prompt. In the lake, deleting reloads the scene with
 * new-game values.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Job 6: the misc menu's "are you sure" prompt: No closes it, Yes deletes the save or quits.
/// </summary>
public class ExitAndDeleteSaveTests : GameTest
{
    [Fact]
    public void NoClosesYesDeletesTheSaveThenYesQuits()
    {
        // Saving one value first makes a save file exist for the Yes to delete.
        ES3.Save("money", 5);
        Start();
        Do(ToOptions);
        Do("press LeftArrow", "press DownArrow", "press DownArrow", "press Return", "wait 0.2");
        Assert.Contains("Are you sure?", Host.Show());
        // Return on the preselected answer, No, closes the prompt and leaves the file in place.
        Do("press Return");
        Assert.DoesNotContain("Are you sure?", Host.Show());
        Assert.True(ES3.FileExists());
        Do("press Return", "wait 0.2", "press RightArrow", "press Return", "wait 0.3");
        Assert.False(ES3.FileExists());
        Assert.False(Options.Instance.optionsScreen.activeSelf);
        // One DownArrow instead of two selects the entry above delete, and its Yes sets
        // QuitRequested.
        Do("press Return", "press LeftArrow", "press DownArrow", "press Return", "wait 0.2", "press RightArrow", "press Return");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void DeletingOnAFreshInstallClosesThePrompt()
    {
        // This folder is never created or written to, so there is no file to delete.
        Application.persistentDataPath = System.IO.Path.Combine(saveFolder, "never-saved");
        Start();
        Do(ToOptions);
        Do("press LeftArrow", "press DownArrow", "press DownArrow", "press Return", "wait 0.2");
        Do("press RightArrow", "press Return", "wait 0.3");
        Assert.DoesNotContain("Are you sure?", Host.Show());
        Assert.False(Options.Instance.optionsScreen.activeSelf);
    }

    [Fact]
    public void DeletingInTheLakeReloadsItAsANewGame()
    {
        Start("LakeOphelia");
        // The wallet as freshly loaded, before 100 is added and saved.
        float fresh = GameManager.Instance.wallet;
        GameManager.Instance.wallet += 100;
        GameManager.Instance.SaveGame();
        Do("press Escape", "press LeftArrow", "press DownArrow", "press DownArrow", "press Return", "wait 0.2");
        Do("press RightArrow", "press Return", "wait 1");
        Assert.False(ES3.FileExists());
        // Deleting in the lake starts a scene load; four seconds later the wallet is back at the
        // value it had before the 100 was added and saved.
        Assert.True(Options.Instance.loadingScene);
        Do("wait 4");
        Assert.Equal(fresh, GameManager.Instance.wallet);
    }
}
