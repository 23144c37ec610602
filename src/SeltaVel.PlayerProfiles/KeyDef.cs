using System.Text.Json.Serialization;
using SeltaVel.Core.Help;
using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>A key binding: a key and the modifier that must be held with it.</summary>
	public class KeyDef
	{
		public KeyCode Key { get; }

		public KeyMod Mod { get; }

		public KeyDef(KeyCode key, KeyMod mod)
		{
			Key = key;
			Mod = mod;
		}

		/// <summary>True when the modifiers held now are exactly this binding's modifier.</summary>
		[JsonIgnore]
		public bool ModifiersHappy => HeldModifier() == Mod;

		/// <summary>True when the key went down, went up or is held (as asked) with the right modifier.</summary>
		public bool IsKey(KeyInputEventType type)
		{
			if (Key == KeyCode.None || !ModifiersHappy)
			{
				return false;
			}

			Event e = Event.current;
			switch (type)
			{
				case KeyInputEventType.KeyDown:
					return e != null ? e.type == EventType.KeyDown && e.keyCode == Key : Input.GetKeyDown(Key);
				case KeyInputEventType.KeyUp:
					return e != null ? e.type == EventType.KeyUp && e.keyCode == Key : Input.GetKeyUp(Key);
				case KeyInputEventType.Held:
					return Input.GetKey(Key);
				default:
					return false;
			}
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>The binding as text, e.g. "Shift+F5"; the short form abbreviates for small key icons, e.g. "S+5".</summary>
		public string ToString(bool shortForm)
		{
			string key = shortForm ? ShortKeyName(Key) : Key.ToString();
			switch (Mod)
			{
				case KeyMod.Shift:
					return (shortForm ? "S+" : "Shift+") + key;
				case KeyMod.Control:
					return (shortForm ? "C+" : "Ctrl+") + key;
				case KeyMod.Alt:
					return (shortForm ? "A+" : "Alt+") + key;
				default:
					return key;
			}
		}

		public override bool Equals(object obj)
		{
			return obj is KeyDef other && other.Key == Key && other.Mod == Mod;
		}

		public override int GetHashCode()
		{
			return ((int)Key * 397) ^ (int)Mod;
		}

		public static bool operator ==(KeyDef left, KeyDef right)
		{
			if (ReferenceEquals(left, right))
			{
				return true;
			}
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
			{
				return false;
			}
			return left.Key == right.Key && left.Mod == right.Mod;
		}

		public static bool operator !=(KeyDef left, KeyDef right)
		{
			return !(left == right);
		}

		private static KeyMod HeldModifier()
		{
			bool shift, control, alt;
			Event e = Event.current;
			if (e != null)
			{
				shift = e.shift;
				control = e.control;
				alt = e.alt;
			}
			else
			{
				shift = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
				control = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
				alt = Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
			}

			if (control)
			{
				return KeyMod.Control;
			}
			if (alt)
			{
				return KeyMod.Alt;
			}
			return shift ? KeyMod.Shift : KeyMod.None;
		}

		private static string ShortKeyName(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.LeftBracket:
					return "[";
				case KeyCode.RightBracket:
					return "]";
				case KeyCode.Return:
					return "Ret";
				case KeyCode.Escape:
					return "Esc";
				case KeyCode.Space:
					return "Spc";
				case KeyCode.Backspace:
					return "Bksp";
				default:
					return key.ToString().Replace("Alpha", "").Replace("Keypad", "KP");
			}
		}
	}

	/// <summary>The modifier key held with a key binding.</summary>
	public enum KeyMod
	{
		None,
		Shift,
		Control,
		Alt
	}
}
