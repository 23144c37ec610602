namespace SeltaVel.PlayerProfiles
{
	/// <summary>How designer blueprints are autosaved and how many autosaves are kept.</summary>
	public class MVehicleAutosave : ProfileModule
	{
		public AutosaveMode Mode = AutosaveMode.AskAndAutoMiscftd;

		public AutosaveType AutosaveType = AutosaveType.History;

		public int LatestSlotsToPreserve = 3;

		public int HistorySlotsToPreserve = 10;
	}

	public enum AutosaveMode
	{
		Off,
		AskUser,
		AskAndAutoMiscftd
	}

	/// <summary>Whether only the latest autosaves are kept, or a daily history as well.</summary>
	public enum AutosaveType
	{
		JustLatest,
		History
	}
}
