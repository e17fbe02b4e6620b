/*
 * Plays the Ending scene with waits and one Return, checking that each stage shows in turn until
 * the Title scene starts again with its intro video.
 */
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Job 19, the Ending scene: video 1 until Submit, video 2, the credits, achievement 1_1, the title.
/// </summary>
public class EndingTests : GameTest
{
    [Fact]
    public void VideosCreditsAchievementThenTitle()
    {
        Start("Ending");
        Do("wait 6");
        Assert.Contains("EndingVideo1", Host.Show());
        // After six seconds the first video is still showing; this Return is what moves on to the
        // second.
        Do("press Return");
        Assert.Contains("EndingVideo2", Host.Show());
        Do("wait 7.5");
        Assert.Contains("Credits: Thank you for playing", Host.Show());
        Do("wait 2");
        Assert.Contains("Credits: Made with a lot of patience", Host.Show());
        Do("wait 5");
        Assert.Contains("NEW_ACHIEVEMENT_1_1", Options.Instance.achievements);
        Do("wait 2");
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        Assert.Contains("IntroVideo", Host.Show());
    }
}
