using System.Collections.Generic;

namespace SeltaVel.Core.DeveloperFeed
{
	/// <summary>One issue of the developer feed: a title, its author and date, a summary and its items.</summary>
	public class Feed
	{
		public string Title;

		public string Author;

		public string Date;

		public string Summary;

		public List<FeedItem> Items = new List<FeedItem>();
	}

	/// <summary>A notice in the feed, with an optional link.</summary>
	public class FeedItem
	{
		public string Heading;

		public string Content;

		public string ToolTip;

		public string UrlLink;

		public ItemState State;

		public bool HasUrl => !string.IsNullOrEmpty(UrlLink);
	}
}
