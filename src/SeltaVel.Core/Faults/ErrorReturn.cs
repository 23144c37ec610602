using System;
using System.Collections.Generic;

namespace SeltaVel.Core.Faults
{
	/// <summary>The errors a check of the player's content found.</summary>
	public class ErrorReturnHolder
	{
		public List<ErrorReturn> Errors = new List<ErrorReturn>();
	}

	/// <summary>One error found, with its fix if it has one.</summary>
	public class ErrorReturn
	{
		private readonly Action _fix;

		public ErrorReturn(string description, string fixDescription = null, Action fix = null)
		{
			Description = description;
			FixDescription = fixDescription;
			_fix = fix;
		}

		public string Description { get; }

		public string FixDescription { get; }

		public bool FixExists => _fix != null;

		public void Fix()
		{
			_fix?.Invoke();
		}
	}
}
