using UnityEngine;
using Xunit;

/// <summary>
/// Job 3: a volume changes with left/right, shows as a whole percent, reaches the mixer and is kept.
/// </summary>
public class AudioSettingsTests : GameTest
{
    [Fact]
    public void MusicVolumeIsShownAppliedAndKept()
    {
        Start();
        Do(ToOptions);
        Do("press DownArrow", "press DownArrow", "hold LeftArrow 1");
        Options opt = Options.Instance;
        Assert.InRange(opt.musicVolume, 0.65f, 0.75f);
        Assert.Contains("AudioValue2: " + (int)(opt.musicVolume * 100), Host.Show());
        opt.masterMixer.GetFloat("MusicVolume", out float db);
        Assert.Equal(20 * Mathf.Log10(opt.musicVolume), db, 3);
        Do("press Escape", "press Escape");
        float kept = opt.musicVolume;
        Engine.Reset();
        Start();
        Assert.Equal(kept, Options.Instance.musicVolume);
    }
}
