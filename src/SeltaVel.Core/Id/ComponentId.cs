using System;

namespace SeltaVel.Core.Id
{
	/// <summary>Identifies one of the game's components (a block, an item) by its guid and name.</summary>
	public class ComponentId
	{
		public Guid Guid;
		public string Name;

		public bool IsValid => Guid != Guid.Empty;

		public override string ToString() => Name;
	}
}
