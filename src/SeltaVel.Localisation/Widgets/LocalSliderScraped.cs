using System;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;

namespace SeltaVel.Localisation.Widgets
{
	/// <summary>Marks a parameter as a slider; its name, found for translation, is shown in the player's language.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class LocalSliderScrapedAttribute : Attribute, ISlider
	{
		private readonly string _file;
		private readonly string _key;
		private readonly string _name;

		/// <param name="key">"###File.Key": the localisation file and the key of the name.</param>
		public LocalSliderScrapedAttribute(uint id, string key, string name, string description, float min, float max, float increment, float middle = 0f)
		{
			Id = id;
			var fileAndKey = key.TrimStart('#');
			var dot = fileAndKey.IndexOf('.');
			_file = fileAndKey.Substring(0, dot);
			_key = fileAndKey.Substring(dot + 1);
			_name = name;
			Description = description;
			Min = min;
			Max = max;
			Increment = increment;
			Middle = middle;
		}

		public uint Id { get; }

		public string Name => Loc.GetFile(_file).Get(_key, _name);

		public string Description { get; }

		public float Min { get; }

		public float Max { get; }

		public float Increment { get; }

		public float Middle { get; }
	}
}
