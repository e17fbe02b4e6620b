using System.Collections.Generic;
using Xunit;

/// <summary>
/// Job 17: the cast lure reaching a pickup on the water adds that lure, saves it and hides the pickup.
/// </summary>
public class LurePickupTests : GameTest
{
    [Fact]
    public void CastOntoTheBoneHook()
    {
        Start("LakeOphelia");
        Do("look -10 -1.5", "hold Mouse0 0.3", "wait 1.5");
        Assert.Contains("Bone Hook", GameManager.Instance.acquiredLures);
        Assert.Contains("Bone Hook", ES3.Load<List<string>>("acquiredLures"));
        Assert.DoesNotContain("BoneHookCollectible", Host.Show());
    }
}
