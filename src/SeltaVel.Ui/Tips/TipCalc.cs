/*
 * Base for tooltips: it holds a style and a content and measures how much room the content needs.
 * When null is passed, MainStyle falls back to the tooltip text style the first time it is read.
 * The margins come from that style.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
    public class TipCalc
    {
        private GUIStyle _mainStyle = null;

        protected GUIStyle MainStyle
        {
            get => _mainStyle ?? (_mainStyle = ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style);
            private set => _mainStyle = value;
        }

        protected GUIContent Content
        {
            get; set;
        }

        private static Texture2D _onePixelTexture;

        public TipCalc(GUIStyle mainStyle = null)
        {
            MainStyle = mainStyle;
        }

        /// <summary>
        /// The one-pixel texture is made once for the class. A SecurityException is swallowed, and
        /// the field then stays null.
        /// </summary>
        static TipCalc()
        {
            try
            {
                _onePixelTexture = new Texture2D(1, 1);
            }
            catch (System.Security.SecurityException)
            {

            }
        }

        protected float XMargin
        {
            get => MainStyle.margin.left;
        }

        protected float YMargin
        {
            get => MainStyle.margin.top;
        }

        /// <summary>
        /// Measures the unwrapped width times 1.05 and clamps it to tipWidth, where -1 means 200.
        /// The height is then measured wrapped at that width, and the margins are added on both
        /// sides. A 300-wide text at tipWidth 200 becomes 200 wide and taller. wordWrap is restored
        /// afterwards, but the Overflow clipping stays on the style.
        /// </summary>
        protected Vector2 SizeNeededBaseCalc(GUIContent content, int tipWidth)
        {
            MainStyle.clipping = TextClipping.Overflow;
            int maxWidth = tipWidth == -1 ? 200 : tipWidth;
            bool wordWrap = MainStyle.wordWrap;
            MainStyle.wordWrap = false;
            float naturalWidth = MainStyle.CalcSize(content).x * 1.05f;
            MainStyle.wordWrap = wordWrap;
            float width = Mathf.Clamp(naturalWidth, 0f, maxWidth);
            float height = MainStyle.CalcHeight(content, width);
            return new Vector2(width + 2f * XMargin, height + 2f * YMargin);
        }
    }
}
