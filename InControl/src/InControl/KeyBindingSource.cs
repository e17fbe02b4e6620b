/*
 * Binds an action to a keyboard key, worth 1 while held and 0 otherwise.
 */
using System;
using UnityEngine;

namespace InControl
{
	public class KeyBindingSource : BindingSource
	{
		readonly KeyCode code;
		readonly Key control;

		public KeyBindingSource(Key control)
		{
			this.control = control;
			// Enum.Parse throws if a Key member has no KeyCode of the same name.
			code = Enum.Parse<KeyCode>(control.ToString());
		}

		public override string Name
		{
			get
			{
				return Words(control.ToString());
			}
		}

		internal override string Code
		{
			get
			{
				return "Key:" + control;
			}
		}

		internal override float GetValue(bool previousFrame)
		{
			return InputManager.IsHeld(code, previousFrame) ? 1f : 0f;
		}
	}
}
