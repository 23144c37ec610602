/*
 * Holds a size in pixels along one screen dimension. Fractional divides by the current screen
 * width or height. Scaled maps it onto a 1280×800 reference, so 640 pixels on a 2560-wide screen
 * is 320 scaled.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class PixelSizing : Sizing
    {
        public PixelSizing(float pixels, Dimension dimension) : base(dimension)
        {
            Pixels = pixels;
        }

        public override float Fractional => Pixels / (Dimension == Dimension.Width ? Screen.width : Screen.height);

        public override float Scaled => Pixels * (Dimension == Dimension.Width ? 1280f / Screen.width : 800f / Screen.height);

        public override void Add(ISizing additionalSize)
        {
            // Other sizing kinds are converted through their Pixels value before being added.
            Pixels = Pixels + additionalSize.Pixels;
        }
    }
}
