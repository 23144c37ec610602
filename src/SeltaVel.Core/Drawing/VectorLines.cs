using SeltaVel.Core.Calculation;

namespace SeltaVel.Core.Drawing
{
	/// <summary>The game's lines over the world, drawn after the interface; the interface library draws none of its own.</summary>
	public class VectorLines
	{
		public static readonly VectorLines i = new VectorLines();

		public void OnGuiEntry(ITipDisplay tips)
		{
		}
	}
}
