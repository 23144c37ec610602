using SeltaVel.Core;

namespace SeltaVel.Core.Calculation
{
	/// <summary>Where world-space drawing hands its tips.</summary>
	public interface ITipDisplay
	{
		/// <summary>
		/// The last argument is true when left out.
		/// </summary>
		void ForceTip(IToolTip tip, string tooltip, bool evenIfThereIsAMouseOverEvent = true);
	}
}
