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

        internal bool WentDown => GetValue(false) > 0 && GetValue(true) <= 0;

        internal static BindingSource Parse(string code)
        {
            string[] parts = code.Split(':');
            if (parts.Length != 2)
            {
                return null;
            }
            if (parts[0] == "Key" && Enum.TryParse(parts[1], out Key key))
            {
                return new KeyBindingSource(key);
            }
            if (parts[0] == "Mouse" && Enum.TryParse(parts[1], out Mouse mouse))
            {
                return new MouseBindingSource(mouse);
            }
            if (parts[0] == "Device" && Enum.TryParse(parts[1], out InputControlType control))
            {
                return new DeviceBindingSource(control);
            }
            return null;
        }

        // "LeftShift" -> "Left Shift", "DPadUp" -> "DPad Up".
        protected static string Words(string name) => Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");

        public bool Equals(BindingSource other) => other is not null && other.Code == Code;
        public override bool Equals(object obj) => Equals(obj as BindingSource);
        public override int GetHashCode() => Code.GetHashCode();
        public static bool operator ==(BindingSource a, BindingSource b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(BindingSource a, BindingSource b) => !(a == b);
    }
}
