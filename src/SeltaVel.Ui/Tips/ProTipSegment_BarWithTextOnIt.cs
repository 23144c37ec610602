/*
 * Draws a tooltip progress bar with text on it. First a box in the empty-bar style shows the
 * colored text. Then a group clipped to R.width * BarFraction draws the same box in a filled
 * style, so the text reads across both the filled and the empty part. The constructors color the
 * text, clamp the fraction to 0..1 and measure the height at the bar width. SizeNeeded adds both
 * horizontal margins to that width, and FilledTint and FilledTextTint recolor only the filled
 * part.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
    public class ProTipSegment_BarWithTextOnIt : ProTipSegmentAbstract_FixedWidth
    {
        protected readonly float BarFraction;

        protected readonly float HeightNeeded;

        /// <summary>
        /// The caller chooses the width, and HeightNeeded is the text's height when wrapped at
        /// exactly that width.
        /// </summary>
        public ProTipSegment_BarWithTextOnIt(int fixedWith, string text, float barProgress, bool isBlue = true) : base(ConsoleStyles.Instance.Styles.Tooltip.BarEmpty.Style, fixedWith)
        {
            Content = new GUIContent(isBlue ? Strings.ColorStringBlueRed(text) : Strings.ColorStringCyanRed(text));
            BarFraction = Mathf.Clamp01(barProgress);
            HeightNeeded = MainStyle.CalcHeight(Content, fixedWith);
        }

        public ProTipSegment_BarWithTextOnIt(string text, float barProgress, bool isBlue = true) : base(ConsoleStyles.Instance.Styles.Tooltip.BarEmpty.Style, 0)
        {
            Content = new GUIContent(isBlue ? Strings.ColorStringBlueRed(text) : Strings.ColorStringCyanRed(text));
            BarFraction = Mathf.Clamp01(barProgress);
            // The width is the natural text width plus 10, rounded up to a multiple of 50. A
            // 73-pixel text gives ceil(83 / 50) * 50 = 100, so bars of similar text length line
            // up.
            FixedWidth = (int)(Mathf.Ceil((MainStyle.CalcSize(Content).x + 10f) / 50f) * 50f);
            HeightNeeded = MainStyle.CalcHeight(Content, FixedWidth);
        }

        public static ProTipSegment_BarWithTextOnIt Format(int fixedWith, string text, float barProgress)
        {
            return new ProTipSegment_BarWithTextOnIt(fixedWith, string.Format(text, barProgress), barProgress);
        }

        public static ProTipSegment_BarWithTextOnIt FormatToPercent(int fixedWith, string text, float barProgress)
        {
            // The format receives Rounding.R1 of 100 times the raw progress, so 0.456 fills {0}
            // from R1(45.6). Only the bar is clamped by the constructor, not the number in the
            // text.
            return new ProTipSegment_BarWithTextOnIt(fixedWith, string.Format(text, Rounding.R1(100f * barProgress)), barProgress);
        }

        public override Vector2 SizeNeeded()
        {
            return new Vector2(FixedWidth + 2f * XMargin, HeightNeeded);
        }

        public override void Draw(Rect R)
        {
            GUI.BeginGroup(R);
            GUI.Box(new Rect(0f, 0f, R.width, R.height), Content, ConsoleStyles.Instance.Styles.Tooltip.BarEmpty.Style);
            // This group clips to the filled width, so the full-size filled box drawn inside shows
            // only its left part. With BarFraction 0.25 on a 200-wide rect, 50 pixels show.
            GUI.BeginGroup(new Rect(0f, 0f, R.width * BarFraction, R.height));
            GUI.contentColor = FilledTextTint;
            // A tint other than white uses the white filled style, so backgroundColor can color
            // it. The background color is set back to white at once so later boxes are not tinted.
            if (FilledTint != Color.white)
            {
                GUI.backgroundColor = FilledTint;
                GUI.Box(new Rect(0f, 0f, R.width, R.height), Content, ConsoleStyles.Instance.Styles.Tooltip.BarFullWhite.Style);
                GUI.backgroundColor = Color.white;
            }
            else
            {
                GUI.Box(new Rect(0f, 0f, R.width, R.height), Content, ConsoleStyles.Instance.Styles.Tooltip.BarFull.Style);
            }
            // The content color is reset before the groups close, so the filled text tint does not
            // carry into later GUI calls.
            GUI.contentColor = Color.white;
            GUI.EndGroup();
            GUI.EndGroup();
        }

        public Color FilledTint
        {
            get; set;
        } = Color.white;

        public Color FilledTextTint
        {
            get; set;
        } = Color.white;
    }
}
