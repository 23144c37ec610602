/*
 * Converts lengths between pixels, fractions of the screen and a 1280 by 800 reference, and
 * supplies preset window rects. PixelSizingScaledToFontSize stores a length at font size 20 and
 * rescales it by the current console font size on every read.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class PixelSizingScaledToFontSize : Sizing
    {
        /// <summary>
        /// Pixels at font size 20, not at the current size.
        /// </summary>
        private float _pixelsAtFontSize;

        public PixelSizingScaledToFontSize(float pixels, Dimension dimension) : base(dimension)
        {
            _pixelsAtFontSize = pixels;
        }

        private float FontSizeFactor => ConsoleStyles.Instance.FontSize / 20f;

        /// <summary>
        /// Example: 100 stored at font size 30 gives factor 1.5 and 150 pixels.
        /// </summary>
        public override float Pixels => _pixelsAtFontSize * FontSizeFactor;

        /// <summary>
        /// 150 pixels across a 1920-wide screen gives about 0.078.
        /// </summary>
        public override float Fractional => Pixels / (Dimension == Dimension.Width ? Screen.width : Screen.height);

        /// <summary>
        /// 150 pixels on a 1920-wide screen maps to 100 in the 1280-wide reference.
        /// </summary>
        public override float Scaled => Pixels * (Dimension == Dimension.Width ? (1280f / Screen.width) : (800f / Screen.height));

        public override void Add(ISizing additionalSize)
        {
            // Converts back to font-size-20 units so the addition scales with later font changes:
            // 30 pixels at factor 1.5 adds 20.
            _pixelsAtFontSize += additionalSize.Pixels / FontSizeFactor;
        }
    }



    public abstract class Sizing : ISizing
    {
        public abstract void Add(ISizing additionalSize);
        public virtual float Fractional { get; protected set; }

        public virtual float Pixels { get; protected set; }

        public virtual float Scaled { get; protected set; }

        public Dimension Dimension { get; private set; }

        protected Sizing(Dimension dimension)
        {
            Dimension = dimension;
        }
    }

    public class WindowSizing
    {
        public static IRectangle GetSizeCentral(float width, float height)
        {
            return new CentralRectangle(width, height);
        }
        public static IRectangle GetLhs()
        {
            const int WIDTH = 620;
            const int HEIGHT = 755;
            const int XPOS = 10;
            const int YPOS = 10;

            return new ScaledRectangle(XPOS, YPOS, WIDTH, HEIGHT);
        }

        public static IRectangle GetLhsPlusMore(float extraWidth)
        {
            const int WIDTH = 620;
            const int HEIGHT = 755;
            const int XPOS = 10;
            const int YPOS = 10;

            return new ScaledRectangle(XPOS, YPOS, WIDTH + extraWidth, HEIGHT);
        }

        public static IRectangle GetCentralSmall()
        {
            return GetSizeCentral(0.4f, 0.3f);
        }
        public static IRectangle GetRhs()
        {
            const int WIDTH = 620;

            // X is taken against a width of 1280, leaving 10 at the right edge: 1280 - 620 - 10 =
            // 650.
            return new ScaledRectangle(1280 - WIDTH - 10, 10, WIDTH, 755);
        }

        public static IRectangle GetCentralHuge()
        {
            return GetSizeCentral(0.9f, 0.8f);
        }

        public static IRectangle GetCentralLarge()
        {
            return GetSizeCentral(0.75f, 0.75f);
        }

        public static IRectangle GetCentralNarrowTall(float width = 0.4f)
        {
            return new CentralRectangle(width, 0.8f);
        }
    }
}
