using System.Collections.Generic;

namespace SeltaVel.Core.DeveloperFeed
{
	/// <summary>The known bugs the developers list.</summary>
	public class Bugs
	{
		public IList<Bug> BugList = new List<Bug>();
	}

	/// <summary>A known bug, with an optional link to its report.</summary>
	public class Bug
	{
		public string Title;

		public string Description;

		public string ToolTip;

		public string UrlLink;

		public ItemState State;

		public bool HasUrl => !string.IsNullOrEmpty(UrlLink);
	}
}
