using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SeltaVel.Core.Help;

namespace SeltaVel.Core.ChangeControl
{
	/// <summary>
	/// The game's list of changes with the player's filters: the versions, tags and types to show.
	/// Setting a filter with only=true turns every other filter of its kind off and this one on.
	/// </summary>
	public class ConfigurationManagement
	{
		public List<Change> Changes = new List<Change>();

		private readonly HashSet<V> _versions = new HashSet<V>();

		private readonly HashSet<string> _tags = new HashSet<string>();

		private readonly HashSet<ChangeType> _types = new HashSet<ChangeType>();

		/// <summary>Shows every type and tag of the newest version.</summary>
		public void SetDefaults()
		{
			_versions.Clear();
			_versions.UnionWith(GetVersions().Take(1));
			_tags.Clear();
			_tags.UnionWith(GetTags());
			_types.Clear();
			_types.UnionWith((ChangeType[])Enum.GetValues(typeof(ChangeType)));
		}

		/// <summary>The versions the changes hold, newest first.</summary>
		public List<V> GetVersions()
		{
			return Changes.Select(t => t.Version).Distinct().OrderByDescending(t => t).ToList();
		}

		/// <summary>The tags the changes hold, in alphabetical order.</summary>
		public List<string> GetTags()
		{
			return Changes.Select(t => t.Tag).Distinct().OrderBy(t => t, StringComparer.OrdinalIgnoreCase).ToList();
		}

		public bool GetVersionFilter(V version) => _versions.Contains(version);

		public bool GetTagFilter(string tag) => _tags.Contains(tag);

		public bool GetTypefilter(ChangeType type) => _types.Contains(type);

		public void SetVersionfilter(V version, bool show, bool only = false) => Set(_versions, version, show, only);

		public void SetTagFilter(string tag, bool show, bool only = false) => Set(_tags, tag, show, only);

		public void SetTypeFilter(ChangeType type, bool show, bool only = false) => Set(_types, type, show, only);

		/// <summary>The changes that pass all three filters, newest version first.</summary>
		public List<Change> GetSelected()
		{
			return Changes.Where(t => _versions.Contains(t.Version) && _tags.Contains(t.Tag) && _types.Contains(t.Type))
				.OrderByDescending(t => t.Version).ToList();
		}

		/// <summary>Puts the selected changes on the system clipboard, one a line.</summary>
		public void PrintSelectedToClipboard()
		{
			StringBuilder sb = new StringBuilder();
			foreach (Change change in GetSelected())
			{
				sb.AppendLine($"{change.Version} {change.DateOfRelease.ToShortDateString()} {change.Type} [{change.Tag}] {change.Description}");
			}
			Aux.CopyToClipboard(sb.ToString());
		}

		private static void Set<T>(HashSet<T> filter, T value, bool show, bool only)
		{
			if (only)
			{
				filter.Clear();
			}
			if (show || only)
			{
				filter.Add(value);
			}
			else
			{
				filter.Remove(value);
			}
		}
	}
}
