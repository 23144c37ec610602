using System;
using System.Text.Json.Serialization;

namespace SeltaVel.Core.ChangeControl
{
	/// <summary>One entry of the patch notes: what changed in which part of the game, and in which release.</summary>
	public class Change
	{
		public V Version;

		public DateTime DateOfRelease;

		public ChangeType Type;

		public string Tag;

		public string Description;
	}

	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ChangeType
	{
		Addition,
		Change,
		Fix,
		Removal
	}
}
