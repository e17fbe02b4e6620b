/*
 * Steps through the intro with waits and key presses, checking each screen's text in turn. Holding
 * RightArrow for a second on the gamma screen must bring the gamma to about 1.2.
 */
using Xunit;

/// <summary>
/// Job 1: video, gamma screen, content warning, saves notice, controller notice, then the title.
/// </summary>
public class IntroTests : GameTest
{
    [Fact]
    public void IntroStepsThroughItsScreensToTheTitle()
    {
        Start();
        Assert.Contains("IntroVideo", Host.Show());
        Do("wait 3.2");
        Options opt = Options.Instance;
        Assert.True(opt.gammaScreen.activeSelf);
        Do("hold RightArrow 1");
        // One second of RightArrow must leave the gamma between 1.15 and 1.25.
        Assert.InRange(opt.gamma, 1.15f, 1.25f);
        Do("press Return");
        Assert.Contains("Question: Would you like to see the content warnings?", Host.Show());
        // LeftArrow selects the answer that shows the warnings.
        Do("press LeftArrow", "press Return");
        Assert.Contains("Warnings: Content warnings", Host.Show());
        Do("press Return");
        Assert.Contains("SavesNotice", Host.Show());
        Do("press Return");
        Assert.Contains("ControllerNotice", Host.Show());
        Do("press Return");
        string screen = Host.Show();
        Assert.Contains("Start: Start", screen);
        // Once the title shows, no object with Notice in its name may still be on screen.
        Assert.DoesNotContain("Notice", screen);
    }
}
