using System.Collections.Generic;
using SeltaVel.Core.DeveloperFeed;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The developer feed items the player has dismissed, kept by their text so that an item shows again once its information changes.</summary>
	public class MFeed : ProfileModule
	{
		public List<string> Dismissed = new List<string>();

		/// <summary>Hides the item now and in every later feed that holds it unchanged.</summary>
		public void DismissThisMessage(FeedItem item)
		{
			item.State |= ItemState.Dismissed;
			if (!Dismissed.Contains(KeyOf(item)))
			{
				Dismissed.Add(KeyOf(item));
			}
			ProfileManager.Instance.Save(this);
		}

		public void CancelDismissals()
		{
			Dismissed.Clear();
			ProfileManager.Instance.Save(this);
		}

		/// <summary>Marks the items of a feed handed in by the game that the player dismissed before.</summary>
		public void MarkDismissed(Feed feed)
		{
			foreach (FeedItem item in feed.Items)
			{
				if (Dismissed.Contains(KeyOf(item)))
				{
					item.State |= ItemState.Dismissed;
				}
			}
		}

		private static string KeyOf(FeedItem item)
		{
			return item.Heading + "\n" + item.Content;
		}
	}
}
