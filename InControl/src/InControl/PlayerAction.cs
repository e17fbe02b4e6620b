using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace InControl
{
	public class PlayerAction
	{
		internal readonly List<BindingSource> bindings = new List<BindingSource>();
		readonly PlayerActionSet owner;

		internal PlayerAction(string name, PlayerActionSet owner)
		{
			Name = name;
			this.owner = owner;
			Bindings = bindings.AsReadOnly();
		}

		public string Name { get; }

		public ReadOnlyCollection<BindingSource> Bindings { get; }

		public void AddDefaultBinding(Key key)
		{
			AddDefaultBinding(new KeyBindingSource(key));
		}

		public void AddDefaultBinding(Mouse control)
		{
			AddDefaultBinding(new MouseBindingSource(control));
		}

		public void AddDefaultBinding(InputControlType control)
		{
			AddDefaultBinding(new DeviceBindingSource(control));
		}

		public void AddDefaultBinding(BindingSource binding)
		{
			if (!bindings.Contains(binding))
			{
				bindings.Add(binding);
			}
		}

		// The next key, mouse button or gamepad control to go down after this frame becomes a binding.
		public void ListenForBinding()
		{
			owner.Listen(this);
		}

		// The largest value of its bindings: 0..1, or the movement for mouse movement; 0 while its set listens.
		public float Value
		{
			get
			{
				return owner.Blocked ? 0f : Read(false);
			}
		}

		public bool IsPressed
		{
			get
			{
				return Value > 0f;
			}
		}

		public bool WasPressed
		{
			get
			{
				return IsPressed && Read(true) <= 0f;
			}
		}

		float Read(bool previousFrame)
		{
			float value = 0f;
			foreach (BindingSource binding in bindings)
			{
				value = Math.Max(value, binding.GetValue(previousFrame));
			}
			return value;
		}
	}
}
