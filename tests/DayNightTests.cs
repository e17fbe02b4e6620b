/*
 * Drives the world by setting GameManager's clock in seconds and letting frames run. At 9:00 the
 * day music plays. At 20:00 the merchant, campfire and fireflies appear, the ambient light darkens
 * and the crickets get louder. On day 3 the hole opens at night but not at noon. A second test
 * checks the midnight rollover and the packed day-hour-minute integer.
 */
using UnityEngine;
using Xunit;

public class DayNightTests : GameTest
{
    [Fact]
    public void TheWorldFollowsTheClockFromMorningToNight()
    {
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        // Thirty seconds short of 9:00, so the one-second wait must carry the clock across the
        // hour.
        gm.currentTime = 9 * 3600 - 30;
        Do("wait 1");
        Assert.Equal(9, gm.currentHour);
        Assert.Contains(gm.musicManager.audioS.oneShots, s => s.clip == gm.musicManager.dayMusic);
        Color day = RenderSettings.ambientLight;
        float dayCrickets = Host.FindActive("Crickets").GetComponent<AudioSource>().volume;

        gm.currentTime = 20 * 3600 - 30;
        // FindActive throws ArgumentException for an object that is not active, so the merchant is
        // hidden before the clock passes 20:00.
        Assert.Throws<System.ArgumentException>(() => Host.FindActive("Merchant"));
        Do("wait 1");
        Assert.True(gm.merchantArrived);
        Host.FindActive("Merchant");
        Host.FindActive("Campfire");
        Assert.True(Host.FindActive("Fireflies").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(RenderSettings.ambientLight.r < day.r);
        Assert.True(Host.FindActive("Crickets").GetComponent<AudioSource>().volume > dayCrickets);

        // Every third night the hole opens whatever the roll.
        gm.currentDay = 3;
        // Noon on day 3 must not open the hole; it only appears once the time is set to 20:00.
        gm.currentTime = 12 * 3600;
        Do("wait 0.1");
        Assert.Throws<System.ArgumentException>(() => Host.FindActive("HoleOpening"));
        gm.currentTime = 20 * 3600;
        Do("wait 0.1");
        Host.FindActive("HoleOpening");

        Do("hold S 4");
        Assert.Contains(gm.musicManager.audioS.oneShots, s => s.clip == gm.musicManager.caveMusic);
    }

    [Fact]
    public void HoursAndDaysRollOverAt24AndTheTimePacksAsDHHMM()
    {
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        gm.currentDay = 2;
        gm.currentTime = 14 * 3600 + 5 * 60;
        Do("wait 0.1");
        // Packed as day * 10000 + hour * 100 + minute: 2 * 10000 + 14 * 100 + 5 = 21405.
        Assert.Equal(21405, gm.currentTimeInt);

        // One minute before midnight. After the wait the day is 3 and the hour is 0, and the
        // packed value is 30000, or 30001 once a minute has passed.
        gm.currentTime = 24 * 3600 - 60;
        Do("wait 1");
        Assert.Equal(3, gm.currentDay);
        Assert.Equal(0, gm.currentHour);
        Assert.InRange(gm.currentTime, 0, 120);
        Assert.InRange(gm.currentTimeInt, 30000, 30001);
    }
}
