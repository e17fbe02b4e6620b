/*
 * Tests the tent with a save holding a luck bonus. Before 20:00 it refuses and pauses the clock
 * until its line is dismissed. At night it shows the sleep screen and resets luck. After the sleep
 * it wakes the player on day 2 at 7:00, and the minnow is back.
 */
using Xunit;

public class SleepTests : GameTest
{
    [Fact]
    public void TheTentRefusesBefore20AndAtNightSleepsToTheNextMorning()
    {
        LakeSave.Write(luck: 0.5f);
        Start("LakeOphelia");
        GameManager gm = GameManager.Instance;
        // The minnow is caught while it waits to swim; sleeping brings it back swimming.
        Fish minnow = gm.activeFish.Find(f => f.fishType == "Minnow");
        // Wait until the minnow stops swimming, then mark it despawned as though it had been
        // caught.
        Do("wait 0.1");
        while (minnow.swimming)
        {
            Do("wait 0.1");
        }
        minnow.deSpawned = true;
        // 15 * 3600 is 15:00, before the 20:00 bedtime.
        gm.currentTime = 15 * 3600;
        Do("hold A 1", "press Return", "wait 0.1");
        Assert.Equal("You're not tired yet.", Shown("DialogueText"));
        // The clock stays paused while the dialogue is shown and runs again after Return.
        Assert.True(gm.pauseClock);
        Do("press Return", "wait 0.2");
        Assert.False(gm.pauseClock);
        Assert.False(gm.freezePlayer);

        // 22 * 3600 is 22:00, late enough to sleep.
        gm.currentTime = 22 * 3600;
        Do("wait 0.1", "press Return", "wait 0.1");
        Assert.Equal("You crawl into the tent.", Shown("DialogueText"));
        Do("press Return", "wait 0.1", "press Return", "wait 0.1", "press Return", "wait 1");
        Host.FindActive("SleepScreen");
        // The 0.5 luck bonus from the save is cleared once the sleep starts.
        Assert.Equal(0, gm.luckBonus);
        Do("wait 5");
        Assert.Equal(2, gm.currentDay);
        Assert.Equal(7, gm.currentHour);
        Assert.Throws<System.ArgumentException>(() => Host.FindActive("SleepScreen"));
        Assert.False(gm.freezePlayer);
        // Give the minnow up to 50 waits of 0.1 seconds, 5 seconds in all, to start swimming
        // again.
        for (int i = 0; i < 50 && !minnow.swimming; i++)
        {
            Do("wait 0.1");
        }
        Assert.True(minnow.swimming);
    }
}
