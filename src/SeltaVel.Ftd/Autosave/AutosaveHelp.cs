using System.IO;

namespace SeltaVel.Ftd.Autosave
{
	public static class AutosaveHelp
	{
		/// <summary>The bytes of every file in the folder and its subfolders.</summary>
		public static long DirSize(DirectoryInfo directory)
		{
			long bytes = 0;
			foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
			{
				bytes += file.Length;
			}
			return bytes;
		}
	}
}
