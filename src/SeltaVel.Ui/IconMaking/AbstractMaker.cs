/*
 * Base class for the icon makers. It gives them colour helpers that derive hover, selected and
 * faded colours from a base Rgba, and it leaves Make abstract so each subclass draws its own
 * ModableIcons.
 */
using SeltaVel.Core.Types;
using SeltaVel.Ui.IconMaking;

namespace SeltaVel.Ui.IconMaking
{
    using PlayerProfiles;

    public abstract class AbstractMaker : IMakerMethods
    {
     

        public Rgba HoverAdjust(Rgba normalColor)
        {
            // Only alpha changes here. For example, A=120 becomes 170, and A=230 becomes 280,
            // which is clamped to 255.
            return new Rgba(normalColor.R, normalColor.G, normalColor.B, Clamp(normalColor.A + 50));
        }

        public Rgba SelectedAdjust(Rgba normalColor)
        {
            return new Rgba(Clamp(normalColor.R + 20), Clamp(normalColor.G + 20), Clamp(normalColor.B + 20), Clamp(normalColor.A + 50));
        }

        public Rgba MakeLowAlpha(Rgba color)
        {
            // Caps alpha at 50 and keeps the colour channels: A=30 stays 30, A=200 becomes 50.
            if (color.A < 50)
            {
                return new Rgba(color.R, color.G, color.B, color.A);
            }

            return new Rgba(color.R, color.G, color.B, 50);
        }



       
        /// <summary>
        /// Pins values above 255 to 255 and below 0 to 0 before the byte cast, so the cast never
        /// wraps around.
        /// </summary>
        private static byte Clamp(int i)
        {
            if (i > 255)
            {
                i = 255;
            }
            else if (i < 0)
            {
                i = 0;
            }

            return (byte)i;
        }

        public abstract ModableIcons Make(IconSetParameters p, System.Action<IconDesigner, string> onTest);
    }
}
