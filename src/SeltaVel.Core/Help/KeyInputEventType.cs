namespace SeltaVel.Core.Help
{
	/// <summary>Which moment of a key press is asked about.</summary>
	public enum KeyInputEventType
	{
		/// <summary>
		/// Values are 0, 1 and 2 in this order, so reordering changes any stored or compared value.
		/// </summary>
		KeyDown,
		KeyUp,
		Held
	}
}
