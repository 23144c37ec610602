/*
 * Holds a size in units of a 1280×800 reference screen. Fractional divides by 1280 or 800, and
 * Pixels rescales to the current screen, so 320 in width on a 1920-wide screen is 480 pixels.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class ScaledSizing : Sizing
    {
        public ScaledSizing(float scaledSize, Dimension dimension) : base(dimension)
        {
            Scaled = scaledSize;
        }

        /// <summary>
        /// With only one argument, the size is taken as a width.
        /// </summary>
        public ScaledSizing(float scaledSize) : this(scaledSize, Dimension.Width)
        {
        }

        public override float Fractional => Scaled / (Dimension == Dimension.Width ? 1280f : 800f);

        public override float Pixels => Scaled * (Dimension == Dimension.Width ? Screen.width / 1280f : Screen.height / 800f);

        public override void Add(ISizing additionalSize)
        {
            // Other sizing kinds are converted through their Scaled value before being added.
            Scaled = Scaled + additionalSize.Scaled;
        }
    }
}
