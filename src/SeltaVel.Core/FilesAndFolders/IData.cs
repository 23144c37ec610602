namespace SeltaVel.Core.FilesAndFolders
{
	/// <summary>A file of the game's data (a blueprint, a save) that the tree views show.</summary>
	public interface IData
	{
	}

	/// <summary>A folder of the game's data files.</summary>
	public interface IFolder
	{
	}
}
