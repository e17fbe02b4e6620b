using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Job 19 from the lake: at night the lure cast into the open hole leads to the Ending.
/// </summary>
public class HoleEndingTests : GameTest
{
    [Fact]
    public void CastIntoTheOpenHoleOnTheThirdNight()
    {
        Start("LakeOphelia");
        Do("wait 1");
        GameManager.Instance.currentDay = 3;
        GameManager.Instance.currentTime = 20 * 3600;
        Do("wait 0.5");
        Assert.Contains("HoleOpening", Host.Show());

        Do("hold W 2", "look 0 -1.5", "hold Mouse0 0.3", "wait 1.5");
        Assert.True(GameManager.Instance.fucked);
        Do("wait 10");
        Assert.Equal("Ending", SceneManager.GetActiveScene().name);
    }
}
