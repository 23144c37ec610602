/*
 * Keeps a screen-fraction rectangle centred on screen: its offset is half the leftover space, so
 * width 0.4 gives x 0.3, and MinimiseSize recentres it whenever it changes the size.
 */
namespace SeltaVel.Ui.Consoles
{
    public class CentralRectangle : Fractional
    {
        public CentralRectangle(float width, float height) : base(0.5f - width / 2, 0.5f - height / 2, width, height)
        {
        }

        public override void MinimiseSize(ISizing width, ISizing height)
        {
            _fractionalX = 0.5f - width.Fractional / 2f;
            _fractionalY = 0.5f - height.Fractional / 2f;

            _fractionalWidth = width.Fractional;
            _fractionalHeight = height.Fractional;
        }
    }
}
