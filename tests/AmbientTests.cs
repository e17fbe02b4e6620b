/*
 * Runs the lake for seven seconds at 60 frames per second and checks that each ambient script has
 * done its job. The boid school moves and its drawn clones follow the boids. The boy's eyes close
 * and open again. The sky dome follows the camera, the shadow follows the player and the coin has
 * turned. The fishing line spans rod to lure, and the Zzz faces the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AmbientTests : GameTest
{
    [Fact]
    public void AmbientScriptsMoveByTheirRulesEveryFrame()
    {
        Start("LakeOphelia");
        Boids school = Object.FindObjectOfType<Boids>();
        BlinkController blink = Object.FindObjectOfType<BlinkController>();
        Transform coin = Host.FindActive("OldCoinCollectible").transform;
        Vector3[] before = school.boids.Select(b => b.position).ToArray();
        // These drawn clone lines are kept from before the frames run; afterwards none may appear
        // unchanged in the shown text, so every clone was drawn somewhere new.
        string[] drawn = Host.Show().Split('\n').Where(l => l.StartsWith("world SchoolFish(Clone)")).ToArray();
        bool blinked = false, reopened = false;
        // 7 * 60 frames of 1/60 s each gives seven seconds of game time.
        for (int i = 0; i < 7 * 60; i++)
        {
            Engine.Frame(1 / 60f);
            // reopened is tested before blinked is updated, so it only turns true on a frame after
            // the closed-eyes material was seen.
            reopened |= blinked && blink.boyMesh.sharedMaterial == blink.eyesOpen;
            blinked |= blink.boyMesh.sharedMaterial == blink.eyesClosed;
        }
        Assert.True(reopened);
        Assert.Equal(20, school.boids.Count);
        Assert.All(school.boids.Select((b, i) => Vector3.Distance(b.position, before[i])), d => Assert.True(d > 0.01f));
        Assert.All(school.boids, b => Assert.Equal(b.position, b.pairedInstance.transform.position));
        Assert.Equal(20, drawn.Length);
        Assert.Empty(drawn.Intersect(Host.Show().Split('\n')));
        Assert.Equal(Camera.main.transform.position, Host.FindActive("SkyDome").transform.position);
        Assert.Equal(Host.FindActive("Player").transform.position, Host.FindActive("PlayerShadow").transform.position);
        // A y angle between 1 and 359 rules out both no turn and a full turn back to 0.
        Assert.InRange(coin.eulerAngles.y, 1, 359);

        LineRenderer line = Host.FindActive("FishingLine").GetComponent<LineRenderer>();
        Assert.Equal(40, line.positionCount);
        Assert.Equal(GameManager.Instance.rodAnchorPoint.position, line.GetPosition(0));
        Assert.Equal(Host.FindActive("Lure").transform.position, line.GetPosition(39));

        Do("hold A 1");
        Transform zzz = Host.FindActive("Zzz").transform;
        Vector3 toCamera = Camera.main.transform.position - zzz.position;
        // Flattened to the ground plane, so only the turn about the vertical axis is compared,
        // within one degree.
        toCamera.y = 0;
        Assert.InRange(Vector3.Angle(zzz.forward, toCamera), 0, 1);
    }
}
