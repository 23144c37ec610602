using System.Collections.Generic;

namespace SeltaVel.Localisation.Runtime.FileManagers.Files
{
	public interface ILocFile
	{
		string Get(string key, string english, bool scraped = false);

		string Format(string key, string english, params object[] args);
	}

	/// <summary>A localisation file: a key's translation where one is set, else the English text the caller gave.</summary>
	public class LocFile : ILocFile
	{
		public readonly string Name;
		public readonly Dictionary<string, string> Translations = new Dictionary<string, string>();

		public LocFile(string name)
		{
			Name = name;
		}

		public string Get(string key, string english, bool scraped = false)
		{
			return Translations.TryGetValue(key, out var text) ? text : english;
		}

		public string Format(string key, string english, params object[] args)
		{
			return string.Format(Get(key, english), args);
		}
	}
}
