/*
 * Tests for the options screen: volume values stay within their bounds, and options are saved to
 * their own file.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the options rest on: volumes bounded, own save file.
/// </summary>
public class OptionsRulesTests : GameTest
{
    [Fact]
    public void VolumeStaysWithinZeroAndOne()
    {
        Start();
        Do(ToOptions);
        // Holding left for four seconds goes past zero, so the value must stop at 0 and the label
        // must show it.
        Do("press DownArrow", "hold LeftArrow 4");
        Assert.Equal(0f, Options.Instance.masterVolume);
        Assert.Contains("AudioValue1: 0", Host.Show());
        Do("hold RightArrow 4");
        Assert.Equal(1f, Options.Instance.masterVolume);
    }

    [Fact]
    public void OptionsAreNotWrittenIntoTheGameSave()
    {
        Start();
        Do(ToOptions);
        Do("press Escape");
        Assert.True(ES3.FileExists("Options.es3"));
        // FileExists with no argument checks the default game save, which must not be created by
        // leaving the options.
        Assert.False(ES3.FileExists());
    }
}
