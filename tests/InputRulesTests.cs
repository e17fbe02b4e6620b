using System.Linq;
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
            _ = actions.IsListeningForBinding;
        }
    }

    readonly MyCharacterActions actions;
    readonly Probe probe;

    public InputRulesTests()
    {
        GameObject g = new GameObject("Options");
        actions = g.AddComponent<Options>().characterActions;
        probe = g.AddComponent<Probe>();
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

    [Fact]
    public void ListenedBindingIsTheNextKeyAndCanBeRemoved()
    {
        actions.Run.ListenForBinding();
        Frame(KeyCode.Q, true);
        Frame(KeyCode.Q, false);
        Assert.False(actions.IsListeningForBinding);
        Assert.Equal("Q", actions.Run.Bindings.Last().Name);

        Frame(KeyCode.Q, true);
        Assert.True(actions.Run.IsPressed);
        actions.RemoveBinding(actions.Run.Bindings.Last());
        Assert.DoesNotContain(actions.Run.Bindings, b => b.Name == "Q");
        Assert.False(actions.Run.IsPressed);
    }

    [Fact]
    public void SavedBindingsLoadIntoAFreshSet()
    {
        actions.Cancel.ListenForBinding();
        Frame(KeyCode.X, true);
        actions.RemoveBinding(actions.Pause.Bindings[0]);

        MyCharacterActions fresh = new MyCharacterActions();
        fresh.Load(actions.Save());
        Assert.Equal(actions.Cancel.Bindings.Select(b => b.Name), fresh.Cancel.Bindings.Select(b => b.Name));
        Assert.Equal(actions.Pause.Bindings.Select(b => b.Name), fresh.Pause.Bindings.Select(b => b.Name));
        Assert.Contains(fresh.Cancel.Bindings, b => b.Name == "X");
    }
}
