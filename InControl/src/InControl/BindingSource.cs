/*
 * Base for one input an action can be bound to: each kind gives a display name, a Code string and
 * a value for this or the previous frame, and two sources are equal when their Codes match.
 */
using System;
using System.Text.RegularExpressions;

namespace InControl
{
	public abstract class BindingSource : IEquatable<BindingSource>
	{
		public abstract string Name { get; }

		// "Kind:Member", the form Save writes; equal codes mean equal bindings.
		internal abstract string Code { get; }

		internal abstract float GetValue(bool previousFrame);

		internal bool WentDown
		{
			get
			{
				// True on the frame the value rises above 0 after being 0 or less the frame
				// before.
				return GetValue(false) > 0 && GetValue(true) <= 0;
			}
		}

		internal static BindingSource Parse(string code)
		{
			string[] parts = code.Split(':');
			// Dispatches on the prefix; any prefix other than Key or Mouse is read as a device
			// control, e.g. Device:RightTrigger.
			switch (parts[0])
			{
				case "Key":
					return new KeyBindingSource(Enum.Parse<Key>(parts[1]));
				case "Mouse":
					return new MouseBindingSource(Enum.Parse<Mouse>(parts[1]));
				default:
					return new DeviceBindingSource(Enum.Parse<InputControlType>(parts[1]));
			}
		}

		// "LeftShift" -> "Left Shift", "DPadUp" -> "DPad Up".
		protected static string Words(string name)
		{
			return Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
		}

		public bool Equals(BindingSource other)
		{
			return (object)other != null && other.Code == Code;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as BindingSource);
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		public static bool operator ==(BindingSource a, BindingSource b)
		{
			// Casting to object keeps the null checks from calling this operator again.
			return (object)a == null ? (object)b == null : a.Equals(b);
		}

		public static bool operator !=(BindingSource a, BindingSource b)
		{
			return !(a == b);
		}
	}
}
