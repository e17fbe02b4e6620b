using UnityEngine;
using Xunit;

/// <summary>
/// The rules the options rest on: volumes bounded, achievements once and kept, own save file.
/// </summary>
public class OptionsRulesTests : GameTest
{
    [Fact]
    public void VolumeStaysWithinZeroAndOne()
    {
        Start();
        Do(ToOptions);
        Do("press DownArrow", "hold LeftArrow 4");
        Assert.Equal(0f, Options.Instance.masterVolume);
        Assert.Contains("AudioValue1: 0", Host.Show());
        Do("hold RightArrow 4");
        Assert.Equal(1f, Options.Instance.masterVolume);
    }

    [Fact]
    public void AchievementIsRecordedOnceAndKept()
    {
        Start();
        Options.Instance.UnlockAchievement("NEW_ACHIEVEMENT_1_0");
        Options.Instance.UnlockAchievement("NEW_ACHIEVEMENT_1_0");
        Assert.Single(Options.Instance.achievements);
        Engine.Reset();
        Start();
        Assert.Equal(new[] { "NEW_ACHIEVEMENT_1_0" }, Options.Instance.achievements);
    }

    [Fact]
    public void OptionsAreNotWrittenIntoTheGameSave()
    {
        Start();
        Do(ToOptions);
        Do("press Escape");
        Assert.True(ES3.FileExists("Options.es3"));
        Assert.False(ES3.FileExists());
    }
}
