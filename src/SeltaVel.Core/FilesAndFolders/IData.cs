namespace SeltaVel.Core.FilesAndFolders
{
	/// <summary>A file of the game's data (a blueprint, a save) that the tree views show.</summary>
	public interface IData
	{
		string Name { get; }
	}

	/// <summary>A folder of the game's data files.</summary>
	public interface IFolder
	{
		/// <summary>The file of that name in this folder.</summary>
		IHasFileSource GetFile(string name);

		/// <summary>A new file of that name in this folder, written once data is saved to it.</summary>
		IHasFileSource CreateFile(string name);
	}

	/// <summary>Something stored in a file.</summary>
	public interface IHasFileSource
	{
		IFileSource FileSource { get; }
	}

	/// <summary>The file that data is saved to.</summary>
	public interface IFileSource
	{
		/// <summary>Writes the data to the file; false if it could not be written.</summary>
		bool SaveData(object data);
	}
}
