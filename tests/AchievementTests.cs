/*
 * Checks achievement unlocking end to end. A lake save that already meets several conditions must
 * unlock those ids within a second of play, and a later action in the lake unlocks one more. Each
 * unlock must be logged only once. All of the ids must come back after an engine reset and a fresh
 * start at the title.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
    [Fact]
    public void EachMetConditionUnlocksItsIdOnceAndItIsKeptForTheNextRun()
    {
        string[] fish = { "Minnow", "Perch", "Carp", "Pike", "Catfish", "Eel", "Sturgeon", "Ghost Koi", "Proto Fish" };
        string[] lures = { "Smile Ball", "Frog Popper", "Silver Spoon", "Glow Worm", "Feather Jig", "Deep Diver", "Bone Hook", "Moon Shard", "Old Coin", "Eye Lure" };
        LakeSave.Write(merchantMet: true, held: new[] { "Proto Fish" }, caught: fish, lures: lures, rods: new[] { "Ol' Reliable", "Long Reach", "Golden Rod" });
        Start("LakeOphelia");
        Do("wait 1");
        string[] ids = { "NEW_ACHIEVEMENT_1_3", "NEW_ACHIEVEMENT_1_4", "NEW_ACHIEVEMENT_1_8", "NEW_ACHIEVEMENT_1_9" };
        // Assert.Subset takes the superset first, so all four ids must be in the achievements
        // list, which may also hold others.
        Assert.Subset(Options.Instance.achievements.ToHashSet(), ids.ToHashSet());
        Assert.DoesNotContain("NEW_ACHIEVEMENT_1_0", Options.Instance.achievements);

        Do("hold S 1", "press Return", "wait 0.1", "press Return", "wait 0.5");
        Assert.Contains("NEW_ACHIEVEMENT_1_0", Options.Instance.achievements);
        // The whole printed output is searched, so a condition that stays true over later frames
        // must not log its unlock a second time.
        Assert.Single(Regex.Matches(output.ToString(), "unlocked: NEW_ACHIEVEMENT_1_0"));
        Assert.Single(Regex.Matches(output.ToString(), "unlocked: NEW_ACHIEVEMENT_1_8"));

        // Engine.Reset then starting the Title scene means the ids can only come back through what
        // was saved.
        Engine.Reset();
        Start("Title");
        Assert.Subset(Options.Instance.achievements.ToHashSet(), ids.Append("NEW_ACHIEVEMENT_1_0").ToHashSet());
    }
}
