using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using SeltaVel.Core.Constants;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>One stage's set of game constants (a planet's, a campaign's or the player's), one attribute a kind.</summary>
	public class GameConstantsConfiguration
	{
		public ConfigAttributeDictionary AttributeDictionary = new ConfigAttributeDictionary();
	}

	/// <summary>The attributes of a configuration by their type; saved as a list of their settings.</summary>
	public class ConfigAttributeDictionary
	{
		private readonly Dictionary<Type, GameConfigAttribute> _attributes = new Dictionary<Type, GameConfigAttribute>();

		[JsonIgnore]
		public IEnumerable<KeyValuePair<Type, GameConfigAttribute>> KeyValuePairs => _attributes;

		[JsonIgnore]
		public IEnumerable<GameConfigAttribute> Values => _attributes.Values;

		/// <summary>The attribute of this type, or null if the configuration has none.</summary>
		public GameConfigAttribute GetBase(Type type)
		{
			return _attributes.TryGetValue(type, out GameConfigAttribute attribute) ? attribute : null;
		}

		/// <summary>The attribute of this type, added at its default if the configuration has none.</summary>
		public TAttr GetBase<TAttr>() where TAttr : GameConfigAttribute, new()
		{
			return (TAttr)GetOrAdd(typeof(TAttr));
		}

		public GameConfigAttribute GetOrAdd(Type type)
		{
			GameConfigAttribute attribute = GetBase(type);
			if (attribute == null)
			{
				attribute = (GameConfigAttribute)Activator.CreateInstance(type);
				attribute.ResetToDefault();
				_attributes[type] = attribute;
			}
			return attribute;
		}

		/// <summary>The settings of every attribute, as the profile file keeps them.</summary>
		public List<SavedGameConfigAttribute> Saved
		{
			get
			{
				var saved = new List<SavedGameConfigAttribute>();
				foreach (GameConfigAttribute attribute in _attributes.Values)
				{
					saved.Add(new SavedGameConfigAttribute
					{
						Type = attribute.GetType().FullName,
						Value = attribute.Value,
						Modified = attribute.Modified,
						AllowModification = attribute.AllowModification,
						BlockModification = attribute.BlockModification
					});
				}
				return saved;
			}
			set
			{
				_attributes.Clear();
				foreach (SavedGameConfigAttribute saved in value ?? new List<SavedGameConfigAttribute>())
				{
					Type type = typeof(GameConfigAttribute).Assembly.GetType(saved.Type ?? "");
					if (type == null || !typeof(GameConfigAttribute).IsAssignableFrom(type) || type.IsAbstract)
					{
						continue;
					}
					GameConfigAttribute attribute = GetOrAdd(type);
					attribute.Value = saved.Value;
					attribute.Modified = saved.Modified;
					attribute.AllowModification = saved.AllowModification;
					attribute.BlockModification = saved.BlockModification;
				}
			}
		}
	}

	/// <summary>The settings of one attribute in a profile file.</summary>
	public class SavedGameConfigAttribute
	{
		public string Type;

		public float Value;

		public bool Modified;

		public bool AllowModification = true;

		public bool BlockModification;
	}
}
