using System;
using UnityEngine;

namespace InControl
{
    public class KeyBindingSource : BindingSource
    {
        readonly KeyCode code;

        public Key Control { get; }

        public KeyBindingSource(Key control)
        {
            Control = control;
            code = Enum.Parse<KeyCode>(control.ToString());
        }

        public override string Name => Words(Control.ToString());
        internal override string Code => "Key:" + Control;

        internal override float GetValue(bool previousFrame)
        {
            return InputManager.IsHeld(code, previousFrame) ? 1f : 0f;
        }
    }
}
