/*
 * Draws a progress bar that carries two texts: the base bar's text across the full width and a
 * second text in the right-hand share of the bar. The filled part is drawn again over the empty
 * bar and clipped to the progress fraction.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;


namespace SeltaVel.Ui.Tips
{
    public class ProTipSegment_BarWithDoubleTextOnIt : ProTipSegment_BarWithTextOnIt
    {
        //This is a copy of the mechanism used to make the original stuff, only adapted slightly. 
        //Far from a perfect analog 
        private static readonly UnityEngine.GUIStyle TextOnlyStyle;

        protected UnityEngine.GUIContent Content2;
        protected float Content2Width;


        /// <summary>
        /// Takes alignment, spacing, font and text colours from the full-bar style, but starts from
        /// GUIStyle.none so the second text is drawn with no background of its own.
        /// </summary>
        static ProTipSegment_BarWithDoubleTextOnIt()
        {
            UnityEngine.GUIStyle src = ConsoleStyles.Instance.Styles.Tooltip.BarFull.Style;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle = new UnityEngine.GUIStyle(UnityEngine.GUIStyle.none);
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle = new UnityEngine.GUIStyle(UnityEngine.GUIStyle.none);
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.alignment = src.alignment;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.border = src.border;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.padding = src.padding;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.margin = src.margin;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.font = src.font;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.fontSize = src.fontSize;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.fontStyle = src.fontStyle;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.richText = src.richText;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.normal.textColor = src.normal.textColor;
            ProTipSegment_BarWithDoubleTextOnIt.TextOnlyStyle.hover.textColor = src.hover.textColor;
        }

        /// <summary>
        /// The base bar is always built with its isBlue flag set to true. text2Width is the
        /// fraction of the bar's width that the second text takes from the right edge.
        /// </summary>
        public ProTipSegment_BarWithDoubleTextOnIt(int fixedWith, string text, string text2, float barProgress, float text2Width = 0.5f) : base(fixedWith, text, barProgress, true)
        {
            Content2 = new GUIContent(Strings.ColorStringCyanRed(text2));
            Content2Width = text2Width;
        }

        /// <summary>
        /// For example, a width of 400 with Content2Width 0.5 puts the second label at x = 200 with
        /// width 200. With BarFraction 0.25, the inner group clips the filled style and tint to the
        /// first 100 pixels, and contentColor is reset to white afterwards.
        /// </summary>
        public override void Draw(Rect R)
        {
            float content2X = R.width * (1f - Content2Width);
            float content2PixelWidth = R.width * Content2Width;
            GUI.BeginGroup(R);
            GUI.Label(new Rect(0.0f, 0.0f, R.width, R.height), Content, ConsoleStyles.Instance.Styles.Tooltip.BarEmpty.Style);
            GUI.Label(new Rect(content2X, 0.0f, content2PixelWidth, R.height), Content2, TextOnlyStyle);
            GUI.BeginGroup(new Rect(0.0f, 0.0f, R.width * BarFraction, R.height));
            GUI.contentColor = FilledTextTint;
            GUI.Label(new Rect(0.0f, 0.0f, R.width, R.height), Content, ConsoleStyles.Instance.Styles.Tooltip.BarFull.Style);
            GUI.Label(new Rect(content2X, 0.0f, content2PixelWidth, R.height), Content2, TextOnlyStyle);
            GUI.contentColor = Color.white;
            GUI.EndGroup();
            GUI.EndGroup();
        }
    }
}
