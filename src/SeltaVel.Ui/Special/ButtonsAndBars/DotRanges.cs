/*
 * Holds two shared, writable range values, one for blocks and one for vehicles.
 */
namespace SeltaVel.Ui.Special.ButtonsAndBars;

public class DotRanges
{
	public static float BlockTypicalRange = 100f;

	public static float VehicleTypicalRange = 500f;
}
