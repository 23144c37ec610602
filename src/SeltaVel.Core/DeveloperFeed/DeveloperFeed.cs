using System;

namespace SeltaVel.Core.DeveloperFeed
{
	/// <summary>What the developers publish to the players: a feed of notices and the list of known bugs.</summary>
	public class DeveloperFeed
	{
		public Feed TheFeed = new Feed();

		public Bugs TheBugs = new Bugs();
	}

	/// <summary>What the player has done with a feed item or bug; an item is shown while it is NotSeen.</summary>
	[Flags]
	public enum ItemState
	{
		NotSeen = 0,
		Dismissed = 1
	}
}
