/*
 * Holds a size as a fraction of screen width or height. Pixels multiplies it by the current screen
 * extent, and Scaled maps those pixels onto a 1280×800 reference, so 0.5 of the width is always
 * 640 scaled.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class FractionalSizing : Sizing
    {
        public FractionalSizing(float fractional, Dimension dimension) : base(dimension)
        {
            Fractional = fractional;
        }

        public override float Pixels => Fractional * (Dimension == Dimension.Width ? Screen.width : Screen.height);

        public override float Scaled => Pixels * (Dimension == Dimension.Width ? 1280f / Screen.width : 800f / Screen.height);

        public override void Add(ISizing additionalSize)
        {
            // Add reads the other sizing's Fractional value, so pixel or scaled sizings are
            // converted before they are added.
            Fractional = Fractional + additionalSize.Fractional;
        }
    }
}
