/*
 * CastAt writes a save with luck 1, seeds the random generator, starts the lake, aims and casts,
 * and polls until the named fish is the current fish and the lure has gone deeper. Until repeats a
 * step until a condition holds, failing the test otherwise. With these helpers the perch is landed
 * by reeling only between its yanks, and the pike snaps the line when reeled only during its
 * yanks. An aim at the ground returns to idle.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 16: aim, cast, sink, a bite, reel, land and the catch dialogues; an aim off the water; a
/// snapped line. The save's luck keeps every fish spawned.
/// </summary>
public class FishingTests : GameTest
{
    GameManager gm;

    Fish CastAt(string fish, string look)
    {
        LakeSave.Write(luck: 1);
        // InitState fixes UnityEngine.Random's sequence, so the cast and the fish behave the same
        // on every run.
        UnityEngine.Random.InitState(7);
        Start("LakeOphelia");
        gm = GameManager.Instance;
        Fish f = Host.FindActive(fish).GetComponent<Fish>();
        Do(look, "hold Mouse0 0.3", "wait 1.5");
        Assert.Equal(3, gm.fishSeq);
        // The depth is read now so that, once the fish bites, the test can show the lure kept
        // sinking.
        float depth = gm.currentDepth;
        Until(() => gm.currentFish == f.gameObject, () => Do("wait 0.1"));
        Assert.True(gm.currentDepth > depth);
        return f;
    }

    void Until(Func<bool> done, Action step)
    {
        // At most 600 steps; with 0.1 s waits that is 60 seconds of play before the final assert
        // fails.
        for (int i = 0; i < 600 && !done(); i++)
        {
            step();
        }
        Assert.True(done());
    }

    [Fact]
    public void CastAtAPerchReelItInBetweenYanksAndReadTheDialogues()
    {
        Fish perch = CastAt("Perch", "look 7.2 0");
        // Reels only while the perch is not yanking and waits out each yank, until fishSeq reaches
        // 4.
        Until(() => gm.fishSeq >= 4, () => Do(perch.yanking ? "wait 0.1" : "hold Mouse0 0.1"));
        Do("wait 1");
        Assert.Contains("DialogueText: You caught a Perch!", Host.Show());
        // The landed fish must sit within 0.2 of the hold point.
        Assert.InRange(Vector3.Distance(gm.fishHoldPos.position, perch.transform.position), 0, 0.2f);
        Until(() => gm.fishSeq == 0, () => Do("press Return", "wait 0.5"));
        Assert.Equal(new[] { "Perch" }, gm.heldFish);
        Assert.Equal(new[] { "Perch" }, gm.caughtFish);
        Assert.True(perch.deSpawned);
        Assert.Null(gm.currentFish);
    }

    [Fact]
    public void ReelingAPikeThroughItsYanksSnapsTheLine()
    {
        Fish pike = CastAt("Pike", "look 8.6 -2");
        // The reverse of the perch: it reels only during yanks, which must end with the line
        // snapped and fishSeq back at 0.
        Until(() => gm.fishSeq == 0, () => Do(pike.yanking ? "hold Mouse0 0.1" : "wait 0.1"));
        Assert.Contains("Line snapped", output.ToString());
        Assert.Null(gm.currentFish);
        Assert.False(pike.pulling);
        Assert.Empty(gm.heldFish);
    }

    [Fact]
    public void AnAimOnTheGroundReturnsToIdle()
    {
        Start("LakeOphelia");
        gm = GameManager.Instance;
        Do("look 0 10", "hold Mouse0 0.3", "wait 0.5");
        // After an aim on land the placement arrow stays between z 0 and 8, and the lure is back
        // at the rod anchor with fishSeq 0.
        Vector3 arrow = UnityEngine.Object.FindObjectOfType<FishingController>().placementArrow.transform.position;
        Assert.InRange(arrow.z, 0, 8);
        Assert.Equal(0, gm.fishSeq);
        Assert.Equal(gm.rodAnchorPoint.position, gm.lureRB.transform.position);
    }
}
