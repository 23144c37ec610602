namespace SeltaVel.Core.Enumerations
{
	/// <summary>How a tree view orders its items.</summary>
	public enum SortMethod
	{
		Alphabetical,
		Date
	}
}
