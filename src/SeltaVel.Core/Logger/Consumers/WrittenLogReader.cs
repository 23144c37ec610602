using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace SeltaVel.Core.Logger.Consumers
{
	public class WrittenLogContents
	{
		public List<ReadLog> Logs { get; } = new List<ReadLog>();
	}

	/// <summary>Reads a written log back into its entries; a line that is no entry (a cut-off end) is kept as an Info entry of its text.</summary>
	public class WrittenLogReader
	{
		public WrittenLogContents Contents { get; } = new WrittenLogContents();

		public WrittenLogReader(FileInfo file)
		{
			using (var stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (var reader = new StreamReader(stream))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Length == 0)
						continue;
					try
					{
						Contents.Logs.Add(JsonSerializer.Deserialize<ReadLog>(line, WrittenLogHelper.JsonOptions));
					}
					catch (JsonException)
					{
						Contents.Logs.Add(new ReadLog { Priority = LogPriority.Info, Message = line });
					}
				}
			}
		}
	}
}
