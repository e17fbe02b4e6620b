using System;
using UnityEngine;

namespace InControl
{
    public class KeyBindingSource : BindingSource
    {
        public Key Control { get; }

        public KeyBindingSource(Key control)
        {
            Control = control;
        }

        public override string Name => Words(Control.ToString());
        internal override string Code => "Key:" + Control;

        internal override float GetValue(bool previousFrame)
        {
            return Enum.TryParse(Control.ToString(), out KeyCode code) && InputManager.IsHeld(code, previousFrame) ? 1f : 0f;
        }
    }
}
