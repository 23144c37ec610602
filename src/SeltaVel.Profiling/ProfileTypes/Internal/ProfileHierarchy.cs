using System;
using System.Collections.Generic;
using System.Linq;

namespace SeltaVel.Profiling.ProfileTypes.Internal
{
	/// <summary>The profiles one level down, in the order they were first met.</summary>
	public class ProfileHierarchy
	{
		private readonly List<IProfile> _profiles = new List<IProfile>();

		public IEnumerable<IProfile> Profiles => _profiles.ToArray();

		public T Get<T>(string name, Func<T> make) where T : IProfile
		{
			var found = _profiles.OfType<T>().FirstOrDefault(t => t.ProfileName == name);
			if (found == null)
			{
				found = make();
				_profiles.Add(found);
			}
			return found;
		}
	}
}
