using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SeltaVel.Core.Constants;
using UnityEngine;

namespace Requirements.IntegrationTests.GlobalDatabase
{
	public enum DatabaseType
	{
		/// <summary>The personal databases saved on this machine, in Get.PermanentPaths.StreamingDir().</summary>
		Local
	}

	/// <summary>A step's passes and runs, by version of the game.</summary>
	public struct MasterResult
	{
		public struct VersionResult
		{
			public int Passes;
			public int Runs;
		}

		public SortedDictionary<Version, VersionResult> Versions;

		/// <summary>
		/// The keys are sorted ascending, so Last is the highest version.
		/// </summary>
		public VersionResult GetLatestVersion() => Versions.Last().Value;
	}

	/// <summary>Every tester's results together.</summary>
	public class GlobalTestResultDatabase
	{
		private readonly Dictionary<Guid, List<TestResult>> _byCreator = new Dictionary<Guid, List<TestResult>>();

		public GlobalTestResultDatabase(DatabaseType type)
		{
		}

		/// <summary>Reads the personal databases saved on this machine.</summary>
		public void AbsorbResults()
		{
			foreach (var file in Get.PermanentPaths.StreamingDir().GetFiles(PersonalTestResultDatabase.FilePrefix + "*.json"))
			{
				var personal = PersonalTestResultDatabase.Read(file.FullName);
				// A later file with the same creator replaces an earlier one; results are not
				// merged.
				_byCreator[personal.CreatorId] = personal.Results;
			}
		}

		/// <summary>Takes in a tester's results as they are now.</summary>
		public void AbsorbResult(PersonalTestResultDatabase personal)
		{
			// Replaces this tester's earlier results instead of adding to them.
			_byCreator[personal.CreatorId] = personal.Results;
		}

		public bool GetMasterResult(Guid stepId, ref MasterResult result)
		{
			var versions = new SortedDictionary<Version, MasterResult.VersionResult>();
			foreach (var r in _byCreator.Values.SelectMany(t => t).Where(t => t.StepId == stepId))
			{
				// "1.2" and "1.2.0" parse to different keys and are counted apart.
				var version = Version.Parse(r.Version);
				// A version not yet seen leaves v at zero runs and zero passes.
				versions.TryGetValue(version, out var v);
				v.Runs++;
				v.Passes += r.Passed ? 1 : 0;
				versions[version] = v;
			}

			// With no runs, the result passed in is left unchanged.
			if (versions.Count == 0)
				return false;
			result.Versions = versions;
			return true;
		}

		/// <summary>White if no step has run, green if every step has passed in its latest version, else red.</summary>
		public Color HasTestPassed(IIntegrationTest test)
		{
			var result = default(MasterResult);
			// A step with no results counts as zero runs.
			var latest = test.Steps.Select(t => GetMasterResult(t.Id, ref result) ? result.GetLatestVersion() : default).ToList();
			if (latest.All(t => t.Runs == 0))
				return Color.white;
			// Green needs at least one pass at each step's latest version; a step with no runs
			// counts as red once any other step has run.
			return latest.All(t => t.Passes > 0) ? Color.green : Color.red;
		}
	}
}
