/*
 * Holds a group of player actions, saves and loads their bindings as text, and captures a new
 * binding when an action asks to listen. Listening advances only when IsListeningForBinding or
 * Blocked is read, at most once a frame, and while it lasts every action of the set reads 0.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;

namespace InControl
{
	public abstract class PlayerActionSet
	{
		readonly List<PlayerAction> actions = new List<PlayerAction>();
		PlayerAction listening;
		int listenFrame;
		int checkedFrame = -1;
		/// <summary>
		/// Frame a binding was captured on; the set stays blocked through it so the captured press
		/// does not also fire an action.
		/// </summary>
		int capturedFrame = -1;

		protected PlayerActionSet()
		{
			Actions = actions.AsReadOnly();
		}

		public ReadOnlyCollection<PlayerAction> Actions { get; }

		public InputDevice ActiveDevice
		{
			get
			{
				return InputManager.ActiveDevice;
			}
		}

		public bool IsListeningForBinding
		{
			get
			{
				Update();
				return listening != null;
			}
		}

		// True while listening and on the frame a binding is captured: no action of the set reads input then.
		internal bool Blocked
		{
			get
			{
				return IsListeningForBinding || capturedFrame == Time.frameCount;
			}
		}

		public PlayerAction CreatePlayerAction(string name)
		{
			PlayerAction action = new PlayerAction(name, this);
			actions.Add(action);
			return action;
		}

		public PlayerOneAxisAction CreateOneAxisPlayerAction(PlayerAction negative, PlayerAction positive)
		{
			return new PlayerOneAxisAction(negative, positive);
		}

		// Removes the binding from the action holding this very object.
		public void RemoveBinding(BindingSource binding)
		{
			// Matches by reference, not by Code, so an equal but separately built source removes
			// nothing.
			actions.ForEach(a => a.bindings.RemoveAll(b => ReferenceEquals(b, binding)));
		}

		// One line an action: its name, then its bindings, tab separated.
		public string Save()
		{
			// An action named A bound to Space and the left mouse button saves as A, Key:Space and
			// Mouse:LeftButton, separated by tabs.
			return string.Join("\n", actions.Select(a => string.Join("\t", a.bindings.Select(b => b.Code).Prepend(a.Name))));
		}

		public void Load(string data)
		{
			foreach (string line in data.Split('\n'))
			{
				string[] parts = line.Split('\t');
				PlayerAction action = actions.Find(a => a.Name == parts[0]);
				// Each named action's bindings are replaced; re-adding through AddDefaultBinding
				// drops repeated codes, and actions absent from the data keep theirs.
				action.bindings.Clear();
				foreach (string code in parts.Skip(1))
				{
					action.AddDefaultBinding(BindingSource.Parse(code));
				}
			}
		}

		internal void Listen(PlayerAction action)
		{
			listening = action;
			listenFrame = Time.frameCount;
		}

		void Update()
		{
			int frame = Time.frameCount;
			// Skips the frame listening began, so the press that started it is not captured, and
			// any frame already checked.
			if (listening == null || frame <= listenFrame || frame == checkedFrame)
			{
				return;
			}
			checkedFrame = frame;
			BindingSource pressed = Candidates().FirstOrDefault(b => b.WentDown);
			if (pressed != null)
			{
				listening.AddDefaultBinding(pressed);
				listening = null;
				capturedFrame = frame;
			}
		}

		static IEnumerable<BindingSource> Candidates()
		{
			foreach (Key key in Enum.GetValues<Key>())
			{
				yield return new KeyBindingSource(key);
			}
			yield return new MouseBindingSource(Mouse.LeftButton);
			yield return new MouseBindingSource(Mouse.RightButton);
			foreach (InputControlType control in Enum.GetValues<InputControlType>())
			{
				// Only controls declared before LeftStickX are offered, so stick axes and what
				// follows them in the enum are never captured; mouse movement is not offered
				// either.
				if (control < InputControlType.LeftStickX)
				{
					yield return new DeviceBindingSource(control);
				}
			}
		}
	}
}
