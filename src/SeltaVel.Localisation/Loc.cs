using System.Collections.Generic;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Localisation
{
	/// <summary>The game's localisation files, one per screen; every call carries its English text.</summary>
	public static class Loc
	{
		private static readonly Dictionary<string, ILocFile> _files = new Dictionary<string, ILocFile>();

		public static ILocFile GetFile(string name)
		{
			if (!_files.TryGetValue(name, out var file))
				_files[name] = file = new LocFile(name);
			return file;
		}
	}
}
