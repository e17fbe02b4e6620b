/*
 * Goes through Options to the Pause action and removes one of its bindings, then listens for a key
 * and binds P. The Pause bindings must then come back the same after an engine reset.
 */
using UnityEngine;
using System.Linq;
using Xunit;

/// <summary>
/// Job 5: pick an action, remove a binding, listen for a new one, and keep them across runs.
/// </summary>
public class ControlsTests : GameTest
{
    [Fact]
    public void BindingIsRemovedAddedAndKept()
    {
        Start();
        Do(ToOptions);
        Do("press RightArrow", "press RightArrow", "press DownArrow", "press LeftArrow");
        Assert.Contains("ControlsRow1: Pause", Host.Show());
        Assert.Contains("ControlsRow2: Escape", Host.Show());
        Do("press DownArrow", "press DownArrow", "press Return", "press P");
        // Only Escape is left, so the Return on the third row removed its binding.
        Assert.Equal(new[] { "Escape" }, Options.Instance.characterActions.Pause.Bindings.Select(b => b.Name));
        Do("press Return");
        Assert.Contains("ControlsRow3: Press Anything", Host.Show());
        // While the row reads Press Anything, the next key pressed becomes the binding shown
        // there.
        Do("press P");
        Assert.Contains("ControlsRow3: P", Host.Show());
        // The names are taken before the reset, and the comparison after it is a sequence
        // comparison, so order counts too.
        string[] pause = Options.Instance.characterActions.Pause.Bindings.Select(b => b.Name).ToArray();
        Do("press Backspace", "press Backspace");
        Engine.Reset();
        Start();
        Assert.Equal(pause, Options.Instance.characterActions.Pause.Bindings.Select(b => b.Name));
    }
}
