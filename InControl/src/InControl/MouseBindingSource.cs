/*
 * Binds an action to a mouse button or to one direction of mouse movement.
 */
using System;
using UnityEngine;

namespace InControl
{
	public class MouseBindingSource : BindingSource
	{
		/// <summary>
		/// Indexed by the Mouse value, so the entries must stay in the enum's order.
		/// </summary>
		static readonly string[] names =
		{
			"Left Mouse Button", "Right Mouse Button", "Mouse Move Left", "Mouse Move Right", "Mouse Move Down", "Mouse Move Up"
		};

		readonly Mouse control;

		public MouseBindingSource(Mouse control)
		{
			this.control = control;
		}

		public override string Name
		{
			get
			{
				return names[(int)control];
			}
		}

		internal override string Code
		{
			get
			{
				return "Mouse:" + control;
			}
		}

		// Buttons give 0 or 1; movement gives this frame's movement in the binding's direction.
		internal override float GetValue(bool previousFrame)
		{
			switch (control)
			{
				case Mouse.LeftButton:
					return InputManager.IsHeld(KeyCode.Mouse0, previousFrame) ? 1f : 0f;
				case Mouse.RightButton:
					return InputManager.IsHeld(KeyCode.Mouse1, previousFrame) ? 1f : 0f;
				case Mouse.NegativeX:
					// Movement keeps only its own side of the signed delta and is not capped at 1:
					// a delta X of −3 gives NegativeX 3 and PositiveX 0.
					return Math.Max(0f, -InputManager.MouseDelta(false, previousFrame));
				case Mouse.PositiveX:
					return Math.Max(0f, InputManager.MouseDelta(false, previousFrame));
				case Mouse.NegativeY:
					return Math.Max(0f, -InputManager.MouseDelta(true, previousFrame));
				default:
					return Math.Max(0f, InputManager.MouseDelta(true, previousFrame));
			}
		}
	}
}
