namespace Requirements.IntegrationTests.GameData
{
	/// <summary>The game a test result was reached in.</summary>
	public interface IGame
	{
		string Version { get; }
	}

	public class Game : IGame
	{
		public Game(object version)
		{
			// Any object is kept as its text, e.g. a Version 1.2.3 gives "1.2.3".
			Version = version.ToString();
		}

		public string Version { get; }
	}
}
