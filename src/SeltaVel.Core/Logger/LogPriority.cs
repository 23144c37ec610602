/*
 * Severity levels for log entries, from least to most severe.
 */
namespace SeltaVel.Core.Logger
{
	public enum LogPriority
	{
		Trivial,
		Info,
		Concern,
		Error,
		Exception
	}
}
