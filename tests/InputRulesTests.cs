using UnityEngine;
using Xunit;

/// <summary>
/// The input rules every menu and the player rest on, through Options' default bindings.
/// </summary>
public class InputRulesTests : GameTest
{
    /// <summary>
    /// Reads the actions from inside each frame's Update, as the game's scripts do.
    /// </summary>
    class Probe : MonoBehaviour
    {
        public MyCharacterActions actions;
        public bool submitPressed;
        public float moveX, moveY;

        void Update()
        {
            submitPressed = actions.Submit.WasPressed;
            moveX = actions.MoveX;
            moveY = actions.MoveY;
        }
    }

    readonly MyCharacterActions actions;
    readonly Probe probe;

    public InputRulesTests()
    {
        Start();
        actions = Options.Instance.characterActions;
        probe = Options.Instance.gameObject.AddComponent<Probe>();
        probe.actions = actions;
    }

    void Frame(KeyCode key, bool down)
    {
        Input.SetKey(key, down);
        Engine.Frame();
    }

    [Fact]
    public void AxesAreNegativeForLeftAndDown()
    {
        Frame(KeyCode.A, true);
        Frame(KeyCode.S, true);
        Assert.Equal(-1, probe.moveX);
        Assert.Equal(-1, probe.moveY);
        Frame(KeyCode.A, false);
        Frame(KeyCode.RightArrow, true);
        Assert.Equal(1, probe.moveX);
    }

    [Fact]
    public void WasPressedHoldsForOneFrameOnly()
    {
        Frame(KeyCode.Return, true);
        Assert.True(probe.submitPressed);
        Engine.Frame();
        Assert.False(probe.submitPressed);
        Assert.True(actions.Submit.IsPressed);
    }
}
