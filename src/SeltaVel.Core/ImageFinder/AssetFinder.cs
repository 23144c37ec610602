using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SeltaVel.Core.ImageFinder
{
	public interface IImageSource
	{
	}

	/// <summary>An image the game found, with the tags that describe it.</summary>
	public interface IImage
	{
		IEnumerable<string> Tags { get; }

		bool Personal { get; }

		bool GetBaseType(out Texture2D texture);
	}

	/// <summary>The game's tagged assets, found by tag. The interface library ships no imagery of its own.</summary>
	public static class AssetFinder<TSource, TImage> where TImage : IImage
	{
		public static readonly List<TImage> Assets = new List<TImage>();

		public static bool FindTag(string tag, bool personalOnly, out List<TImage> found)
		{
			found = Assets.Where(t => t.Tags.Contains(tag) && (t.Personal || !personalOnly)).ToList();
			return found.Count > 0;
		}
	}

	public static class ImageFinder
	{
		public static bool GetImage(string tag, out Texture2D texture, bool personalOnly)
		{
			texture = null;
			return AssetFinder<IImageSource, IImage>.FindTag(tag, personalOnly, out var found) && found[Random.Range(0, found.Count)].GetBaseType(out texture);
		}
	}
}
