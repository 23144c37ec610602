using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's profile: one instance of each module, loaded from and saved to a JSON file per module type.</summary>
	public class ProfileManager
	{
		public const string ProfileFolderVariable = "SELTAVEL_PROFILE_DIR";

		private const string DefaultProfileName = "Default";

		private static ProfileManager _instance;

		private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions
		{
			IncludeFields = true,
			WriteIndented = true
		};

		private readonly Dictionary<Type, object> _modules = new Dictionary<Type, object>();

		public static ProfileManager Instance => _instance ?? (_instance = new ProfileManager());

		public string GetProfileName()
		{
			return DefaultProfileName;
		}

		/// <summary>SELTAVEL_PROFILE_DIR if set, else Profiles/(profile name) under Unity's persistent data path.</summary>
		public string GetProfileFolder()
		{
			string folder = System.Environment.GetEnvironmentVariable(ProfileFolderVariable);
			if (!string.IsNullOrEmpty(folder))
			{
				return folder;
			}
			return Path.Combine(Application.persistentDataPath, "Profiles", GetProfileName());
		}

		/// <summary>The one instance of this module, read from its file on first use (its defaults if the file is missing or unreadable).</summary>
		public T GetModule<T>() where T : class, new()
		{
			if (_modules.TryGetValue(typeof(T), out object module))
			{
				return (T)module;
			}
			T loaded = Load<T>();
			_modules[typeof(T)] = loaded;
			return loaded;
		}

		/// <summary>Writes every module loaded so far to its file.</summary>
		public void SaveAll()
		{
			foreach (KeyValuePair<Type, object> pair in _modules)
			{
				Write(pair.Key, pair.Value);
			}
		}

		/// <summary>Writes the loaded modules that match.</summary>
		public void Save(Func<ProfileModule, bool> which)
		{
			foreach (KeyValuePair<Type, object> pair in _modules)
			{
				if (pair.Value is ProfileModule module && which(module))
				{
					Write(pair.Key, pair.Value);
				}
			}
		}

		/// <summary>Writes one module to its file.</summary>
		public void Save(ProfileModule module)
		{
			if (module != null)
			{
				Write(module.GetType(), module);
			}
		}

		private string GetFilePath(Type moduleType)
		{
			return Path.Combine(GetProfileFolder(), moduleType.Name + ".json");
		}

		private T Load<T>() where T : class, new()
		{
			string path = GetFilePath(typeof(T));
			try
			{
				if (File.Exists(path))
				{
					T read = JsonSerializer.Deserialize<T>(File.ReadAllText(path), _jsonOptions);
					if (read != null)
					{
						return read;
					}
				}
			}
			catch (Exception e) when (e is JsonException || e is IOException || e is UnauthorizedAccessException || e is NotSupportedException)
			{
				Debug.LogWarning($"Profile file {path} could not be read ({e.Message}); using the defaults.");
			}
			return new T();
		}

		private void Write(Type moduleType, object module)
		{
			string path = GetFilePath(moduleType);
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, JsonSerializer.Serialize(module, moduleType, _jsonOptions));
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException)
			{
				Debug.LogWarning($"Profile file {path} could not be written ({e.Message}).");
			}
		}
	}

	/// <summary>A part of the player's profile that is saved in its own file.</summary>
	public abstract class ProfileModule
	{
		[JsonIgnore]
		public ModuleTypeSpecific ModuleTypeSpecific => GetModuleTypeSpecific();

		protected virtual ModuleTypeSpecific GetModuleTypeSpecific()
		{
			return ModuleTypeSpecific.None;
		}
	}

	/// <summary>Which part of the game a profile module belongs to.</summary>
	public enum ModuleTypeSpecific
	{
		None,
		UI
	}
}
