// Stand-in gamepad (these machines have none): the host attaches it and sets its controls' values.
using System;
using UnityEngine;

namespace InControl
{
	public class InputDevice
	{
		/// <summary>
		/// Returned as the active device while no attached device has been used.
		/// </summary>
		public static readonly InputDevice Null = new InputDevice();

		static readonly int count = Enum.GetValues<InputControlType>().Length;
		/// <summary>
		/// One slot per InputControlType, indexed by the enum's integer value.
		/// </summary>
		readonly float[] values = new float[count];
		readonly float[] valuesBefore = new float[count];
		readonly int[] changedFrames = new int[count];

		// Buttons take 0..1, the stick axes (LeftStickX...) -1..1; the value holds from the next frame.
		public void SetControl(InputControlType control, float value)
		{
			int i = (int)control;
			// Only the first change in a frame saves the old value, so several sets in one frame
			// leave the value from before that frame in valuesBefore.
			if (changedFrames[i] != Time.frameCount)
			{
				valuesBefore[i] = values[i];
				changedFrames[i] = Time.frameCount;
			}
			values[i] = value;
			if (value != 0f)
			{
				InputManager.DeviceUsed(this);
			}
		}

		float Raw(InputControlType control, bool previousFrame)
		{
			int i = (int)control;
			// The saved older value applies only on the frame right after a change: set to 1 on
			// frame 10, a previous-frame read on frame 11 gives the old 0, and on frame 12 both
			// reads give 1.
			return previousFrame && changedFrames[i] == Time.frameCount - 1 ? valuesBefore[i] : values[i];
		}

		// 0..1; a stick direction also takes its axis' value on that side.
		internal float GetValue(InputControlType control, bool previousFrame)
		{
			InputControlType axis = control;
			float sign = 0f;
			switch (control)
			{
				case InputControlType.LeftStickLeft:
					axis = InputControlType.LeftStickX;
					sign = -1f;
					break;
				case InputControlType.LeftStickRight:
					axis = InputControlType.LeftStickX;
					sign = 1f;
					break;
				case InputControlType.LeftStickDown:
					axis = InputControlType.LeftStickY;
					sign = -1f;
					break;
				case InputControlType.LeftStickUp:
					axis = InputControlType.LeftStickY;
					sign = 1f;
					break;
				case InputControlType.RightStickLeft:
					axis = InputControlType.RightStickX;
					sign = -1f;
					break;
				case InputControlType.RightStickRight:
					axis = InputControlType.RightStickX;
					sign = 1f;
					break;
				case InputControlType.RightStickDown:
					axis = InputControlType.RightStickY;
					sign = -1f;
					break;
				case InputControlType.RightStickUp:
					axis = InputControlType.RightStickY;
					sign = 1f;
					break;
			}
			// A stick direction counts its axis only on its own side: LeftStickX at −0.6 gives
			// LeftStickLeft 0.6 and LeftStickRight 0 after the clamp; other controls have sign 0
			// and use their own value.
			float value = Math.Max(Raw(control, previousFrame), sign * Raw(axis, previousFrame));
			return Math.Clamp(value, 0f, 1f);
		}
	}
}
