using System;
using System.Collections.Generic;

namespace Requirements.IntegrationTests
{
	/// <summary>
	/// A test of the running game that the loaded code defines (a class with a parameterless constructor): the manager
	/// runs its steps in order, from the game's frames.
	/// </summary>
	public interface IIntegrationTest
	{
		string Description { get; }

		IList<TestStep> Steps { get; }
	}

	/// <summary>One step of a test: its check runs once a frame until it passes (true) or fails (false); null means not yet.</summary>
	public class TestStep
	{
		public readonly Guid Id;

		public readonly string Name;

		public readonly Func<bool?> Check;

		public TestStep(Guid id, string name, Func<bool?> check)
		{
			Id = id;
			Name = name;
			Check = check;
		}
	}
}
