/*
 * Picks the lowest resolution, unticks fullscreen, opens and closes the gamma screen and presses
 * Apply. It then checks Screen and, after two Escapes, the values saved in Options.es3.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Job 4: resolution, fullscreen tick, the gamma screen and Apply, saved when the screen closes.
/// </summary>
public class DisplaySettingsTests : GameTest
{
    [Fact]
    public void PicksAreAppliedAndSaved()
    {
        Start();
        Do(ToOptions);
        // After the two LeftArrow presses the resolution index must read 0, which shows as 1280 x
        // 720.
        Do("press RightArrow", "press DownArrow", "press LeftArrow", "press LeftArrow");
        Options opt = Options.Instance;
        Assert.Equal(0, opt.currentResolution);
        Assert.Contains("ResolutionValue: 1280 x 720", Host.Show());
        Do("press DownArrow", "press Return");
        Assert.Contains("FullscreenTick (Unticked)", Host.Show());
        Do("press DownArrow", "press Return");
        Assert.True(opt.gammaScreen.activeSelf);
        // While the gamma screen is open the menu title is gone from the shown text.
        Assert.DoesNotContain("MenuTitle", Host.Show());
        Do("press Return");
        Assert.False(opt.gammaScreen.activeSelf);
        Do("press DownArrow", "press Return");
        Assert.Equal(1280, Screen.width);
        Assert.False(Screen.fullScreen);
        Do("press Escape", "press Escape");
        // These values are read from Options.es3, not the default file the lake saves use.
        Assert.Equal(0, ES3.Load<int>("currentResolution", "Options.es3"));
        Assert.False(ES3.Load<bool>("fullScreen", "Options.es3"));
    }
}
