/*
 * Wraps folders and files of the game's data on disk. DiskFolder lists only subfolders and files
 * with its extension, and passes that extension to every folder it creates or lists. DiskFile
 * writes text as it is or objects as indented JSON, and can move itself. Listing a folder that
 * does not exist gives an empty result instead of an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace SeltaVel.Core.FilesAndFolders
{
	/// <summary>A folder on disk holding the game's data files, those with its extension.</summary>
	public class DiskFolder : IData, IFolder
	{
		public DiskFolder(string path, string extension)
		{
			Path = path;
			Extension = extension;
		}

		public string Path { get; }

		public string Extension { get; }

		/// <summary>
		/// The trailing separator is trimmed so that a path ending in one still yields the folder's
		/// own name.
		/// </summary>
		public string Name => System.IO.Path.GetFileName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar));

		public IEnumerable<DiskFolder> GetFolders()
		{
			return Directory.Exists(Path) ? Directory.GetDirectories(Path).Select(d => new DiskFolder(d, Extension)) : Enumerable.Empty<DiskFolder>();
		}

		public IEnumerable<DiskFile> GetFiles()
		{
			return Directory.Exists(Path) ? Directory.GetFiles(Path, "*" + Extension).Select(f => new DiskFile(f)) : Enumerable.Empty<DiskFile>();
		}

		public DiskFolder CreateFolder(string name)
		{
			// CreateDirectory also succeeds if the folder already exists, so this opens an
			// existing folder too.
			return new DiskFolder(Directory.CreateDirectory(System.IO.Path.Combine(Path, name)).FullName, Extension);
		}

		public IHasFileSource GetFile(string name)
		{
			// Compares the name without its extension; the first match wins, and the result is
			// null if nothing matches.
			return GetFiles().FirstOrDefault(f => f.Name == name);
		}

		public IHasFileSource CreateFile(string name)
		{
			// Only builds the path; nothing is written until SaveData.
			return new DiskFile(System.IO.Path.Combine(Path, name + Extension));
		}
	}

	/// <summary>A data file on disk; its name is the file name without the extension.</summary>
	public class DiskFile : IData, IHasFileSource, IFileSource
	{
		/// <summary>
		/// IncludeFields makes public fields serialise, since System.Text.Json otherwise skips
		/// them.
		/// </summary>
		private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

		public DiskFile(string path)
		{
			Path = path;
		}

		public string Path { get; private set; }

		public string Name => System.IO.Path.GetFileNameWithoutExtension(Path);

		public DateTime LastWriteTime => File.GetLastWriteTimeUtc(Path);

		public IFileSource FileSource => this;

		/// <summary>Text is written as it is, anything else as JSON.</summary>
		public bool SaveData(object data)
		{
			try
			{
				// Null data throws on GetType; like any write failure, that is caught and returns
				// false.
				File.WriteAllText(Path, data as string ?? JsonSerializer.Serialize(data, data.GetType(), _jsonOptions));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Moves the file into that folder.</summary>
		public void MoveTo(DiskFolder folder)
		{
			string target = System.IO.Path.Combine(folder.Path, System.IO.Path.GetFileName(Path));
			// Path is updated only after the move succeeds.
			File.Move(Path, target);
			Path = target;
		}
	}
}
