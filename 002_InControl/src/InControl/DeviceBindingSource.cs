using System;

namespace InControl
{
    public class DeviceBindingSource : BindingSource
    {
        public InputControlType Control { get; }

        public DeviceBindingSource(InputControlType control)
        {
            Control = control;
        }

        public override string Name
        {
            get
            {
                switch (Control)
                {
                    case InputControlType.Action1:
                        return "A";
                    case InputControlType.Action2:
                        return "B";
                    case InputControlType.Action3:
                        return "X";
                    case InputControlType.Action4:
                        return "Y";
                    default:
                        return Words(Control.ToString());
                }
            }
        }

        internal override string Code => "Device:" + Control;

        // The largest value the control has on any attached device.
        internal override float GetValue(bool previousFrame)
        {
            float value = 0f;
            foreach (InputDevice device in InputManager.devices)
            {
                value = Math.Max(value, device.GetValue(Control, previousFrame));
            }
            return value;
        }
    }
}
