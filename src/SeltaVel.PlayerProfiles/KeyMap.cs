using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>A map from the game's inputs to keys that the player can change, back up, revert and reset.</summary>
	public interface IKeyMap<T>
	{
		void ClearBackup();

		void Backup();

		void RevertToLastBackup();

		void ResetToDefaults();

		IEnumerable<string> GetAllCategories();

		List<T> GetInputsInCategory(string category);

		string DescribeKeyInput(T input);

		string GetRemappingTip(T input);

		void MapKey(T input, KeyCode key, KeyMod mod);
	}

	/// <summary>One input of a key map: its category, its name and its default key.</summary>
	public class KeyInputDefinition<T>
	{
		public readonly T Input;

		public readonly string Category;

		public readonly string Name;

		public readonly KeyDef Default;

		public KeyInputDefinition(T input, string category, string name, KeyCode key, KeyMod mod = KeyMod.None)
		{
			Input = input;
			Category = category;
			Name = name;
			Default = new KeyDef(key, mod);
		}
	}

	/// <summary>A key map kept as a profile module: each input the definitions name has a key, its default until the player maps it.</summary>
	public abstract class KeyMap<T> : ProfileModule, IKeyMap<T> where T : struct, Enum
	{
		private Dictionary<T, KeyDef> _map = new Dictionary<T, KeyDef>();

		private Dictionary<T, KeyDef> _backup;

		/// <summary>Every input of this map with its category, name and default key.</summary>
		protected abstract KeyInputDefinition<T>[] Definitions { get; }

		/// <summary>The key of each input (the default for any input the profile file lacks).</summary>
		public Dictionary<T, KeyDef> MapDictionary
		{
			get
			{
				foreach (KeyInputDefinition<T> definition in Definitions)
				{
					if (!_map.ContainsKey(definition.Input))
					{
						_map[definition.Input] = definition.Default;
					}
				}
				return _map;
			}
			set => _map = value ?? new Dictionary<T, KeyDef>();
		}

		public KeyDef GetKeyDef(T input)
		{
			return MapDictionary[input];
		}

		public void ClearBackup()
		{
			_backup = null;
		}

		public void Backup()
		{
			_backup = new Dictionary<T, KeyDef>(MapDictionary);
		}

		/// <summary>Puts the keys back as they were at the last backup; nothing happens without one.</summary>
		public void RevertToLastBackup()
		{
			if (_backup != null)
			{
				_map = new Dictionary<T, KeyDef>(_backup);
			}
		}

		public void ResetToDefaults()
		{
			_map = new Dictionary<T, KeyDef>();
		}

		public IEnumerable<string> GetAllCategories()
		{
			return Definitions.Select(t => t.Category).Distinct();
		}

		public List<T> GetInputsInCategory(string category)
		{
			return Definitions.Where(t => t.Category == category).Select(t => t.Input).ToList();
		}

		/// <summary>The input's name and its key, the key marked for highlighting, e.g. "Show log <<F9>>".</summary>
		public string DescribeKeyInput(T input)
		{
			return $"{Definition(input).Name} <<{Describe(GetKeyDef(input))}>>";
		}

		public string GetRemappingTip(T input)
		{
			KeyInputDefinition<T> definition = Definition(input);
			return $"Click, then press the key (with Shift, Ctrl or Alt if wanted) for '{definition.Name}'. Now {Describe(GetKeyDef(input))}, by default {Describe(definition.Default)}.";
		}

		public void MapKey(T input, KeyCode key, KeyMod mod)
		{
			MapDictionary[input] = new KeyDef(key, mod);
		}

		private KeyInputDefinition<T> Definition(T input)
		{
			return Definitions.First(t => t.Input.Equals(input));
		}

		private static string Describe(KeyDef keyDef)
		{
			string key = UnityKeyDescriptions.Convert(keyDef.Key);
			return keyDef.Mod == KeyMod.None ? key : (keyDef.Mod == KeyMod.Control ? "Ctrl" : keyDef.Mod.ToString()) + "+" + key;
		}
	}

	/// <summary>Names of Unity's key codes as the player reads them.</summary>
	public static class UnityKeyDescriptions
	{
		public static string Convert(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.Mouse0:
					return "Left mouse button";
				case KeyCode.Mouse1:
					return "Right mouse button";
				case KeyCode.Mouse2:
					return "Middle mouse button";
				case KeyCode.None:
					return "(none)";
			}
			string name = key.ToString();
			if (name.StartsWith("Alpha") && name.Length == 6)
			{
				return name.Substring(5);
			}
			return name.Replace("Left", "Left ").Replace("Right", "Right ").Replace("Keypad", "Keypad ").Trim();
		}
	}
}
