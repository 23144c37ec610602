namespace SeltaVel.Localisation.Widgets
{
	/// <summary>A string found in the game's files for translation, shown in the player's language.</summary>
	public class LocalStringScraped
	{
		private readonly string _file;
		private readonly string _key;
		private readonly string _english;

		public LocalStringScraped(string file, string key, string english)
		{
			_file = file;
			_key = key;
			_english = english;
		}

		public override string ToString() => Loc.GetFile(_file).Get(_key, _english);
	}
}
