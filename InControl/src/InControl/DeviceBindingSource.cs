/*
 * Binds an action to one gamepad control, read across every attached device.
 */
using System;

namespace InControl
{
	public class DeviceBindingSource : BindingSource
	{
		readonly InputControlType control;

		public DeviceBindingSource(InputControlType control)
		{
			this.control = control;
		}

		public override string Name
		{
			get
			{
				switch (control)
				{
					// Action1 to Action4 show as A, B, X and Y; other controls are spaced by
					// Words, e.g. RightTrigger as Right Trigger.
					case InputControlType.Action1:
						return "A";
					case InputControlType.Action2:
						return "B";
					case InputControlType.Action3:
						return "X";
					case InputControlType.Action4:
						return "Y";
					default:
						return Words(control.ToString());
				}
			}
		}

		internal override string Code
		{
			get
			{
				return "Device:" + control;
			}
		}

		// The largest value the control has on any attached device.
		internal override float GetValue(bool previousFrame)
		{
			// Starting from 0 makes the value 0 when no device is attached.
			float value = 0f;
			foreach (InputDevice device in InputManager.devices)
			{
				value = Math.Max(value, device.GetValue(control, previousFrame));
			}
			return value;
		}
	}
}
