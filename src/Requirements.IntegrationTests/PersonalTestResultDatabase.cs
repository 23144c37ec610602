/*
 * Keeps one tester's step results, each tagged with the game version and local time, and rewrites
 * the whole JSON file after every AddResult. The four-argument constructor names the file after
 * the creator id and loads earlier results. Read deserializes through the parameterless
 * constructor, which leaves the file path unset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Requirements.IntegrationTests.GameData;

namespace Requirements.IntegrationTests
{
	/// <summary>A step's outcome in one run, in one version of the game.</summary>
	public class TestResult
	{
		public Guid StepId { get; set; }
		public string Version { get; set; }
		public bool Passed { get; set; }
		public DateTime Time { get; set; }
	}

	/// <summary>One tester's results, kept in "IntegrationTestResults_ID.json" in the folder and read back from it.</summary>
	public class PersonalTestResultDatabase
	{
		public enum Instruction
		{
			/// <summary>Save after each result.</summary>
			OccassionalSave
		}

		public const string FilePrefix = "IntegrationTestResults_";

		public Guid CreatorId { get; set; }
		public string CreatorName { get; set; }
		public List<TestResult> Results { get; set; } = new List<TestResult>();

		private string _file;

		public PersonalTestResultDatabase()
		{
		}

		public PersonalTestResultDatabase(string dir, Guid creatorId, string creatorName, Instruction instruction)
		{
			// The Guid is written in its hyphenated form, so each tester gets a separate file in
			// the same folder.
			_file = Path.Combine(dir, FilePrefix + creatorId + ".json");
			CreatorId = creatorId;
			CreatorName = creatorName;
			// Only the stored results are taken from the file; the creator id and name stay as
			// passed.
			if (File.Exists(_file))
				Results = Read(_file).Results;
		}

		public static PersonalTestResultDatabase Read(string file) => JsonSerializer.Deserialize<PersonalTestResultDatabase>(File.ReadAllText(file));

		public void AddResult(Guid stepId, IGame game, bool passed)
		{
			Results.Add(new TestResult { StepId = stepId, Version = game.Version, Passed = passed, Time = DateTime.Now });
			File.WriteAllText(_file, JsonSerializer.Serialize(this));
		}
	}
}
