using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
	public static class InputManager
	{
		internal static readonly List<InputDevice> devices = new List<InputDevice>();
		static InputDevice activeDevice;
		static int mouseFrame = -1;
		static float mouseX, mouseY, mouseXBefore, mouseYBefore;

		static InputManager()
		{
			Engine.Resetting += () =>
			{
				devices.Clear();
				activeDevice = null;
				mouseFrame = -1;
			};
		}

		// The last attached device whose control was used.
		public static InputDevice ActiveDevice
		{
			get
			{
				return activeDevice ?? InputDevice.Null;
			}
		}

		public static void AttachDevice(InputDevice device)
		{
			if (!devices.Contains(device))
			{
				devices.Add(device);
			}
		}

		internal static void DeviceUsed(InputDevice device)
		{
			if (devices.Contains(device))
			{
				activeDevice = device;
			}
		}

		internal static bool IsHeld(KeyCode code, bool previousFrame)
		{
			if (previousFrame)
			{
				return Input.GetKeyUp(code) || Input.GetKey(code) && !Input.GetKeyDown(code);
			}
			return Input.GetKey(code);
		}

		// Mouse movement of this frame or the previous one, sampled on the first read of a frame
		// (a frame nobody read counts as still).
		internal static float MouseDelta(bool y, bool previousFrame)
		{
			if (mouseFrame != Time.frameCount)
			{
				bool lastFrame = mouseFrame == Time.frameCount - 1;
				mouseXBefore = lastFrame ? mouseX : 0f;
				mouseYBefore = lastFrame ? mouseY : 0f;
				mouseX = Input.GetAxisRaw("Mouse X");
				mouseY = Input.GetAxisRaw("Mouse Y");
				mouseFrame = Time.frameCount;
			}
			if (previousFrame)
			{
				return y ? mouseYBefore : mouseXBefore;
			}
			return y ? mouseY : mouseX;
		}
	}
}
