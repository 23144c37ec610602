/*
 * A plain screen-fraction rectangle whose MinimiseSize sets width and height to the given
 * fractions, keeping the top-left corner where it is.
 */
namespace SeltaVel.Ui.Consoles
{
    public class StandardFractional : Fractional
    {
        public StandardFractional(float x, float y, float width, float height) : base(x, y, width, height)
        {
        }

        public override void MinimiseSize(ISizing width, ISizing height)
        {
            _fractionalWidth = width.Fractional;
            _fractionalHeight = height.Fractional;
        }
    }
}
