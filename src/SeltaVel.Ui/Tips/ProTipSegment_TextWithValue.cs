/*
 * A fixed-width row with a label on the left and a value on the right. valueWidth is the value's
 * share of FixedWidth, 0.2 unless given. The int and float constructors turn the number into a
 * string and pass it to the string constructor. One right-aligned style is kept in a static field
 * for all instances.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
    public class ProTipSegment_TextWithValue : ProTipSegment_Text
    {
        protected float Content2Width;
        protected GUIContent Content2;

        public ProTipSegment_TextWithValue(int width, string label, int value, bool colorValue = true, float valueWidth = 0.2f) : this(width, label, value.ToString(), colorValue, valueWidth)
        {
        }

        public ProTipSegment_TextWithValue(int width, string label, float value, bool colorValue = true, float valueWidth = 0.2f) : this(width, label, value.ToString(), colorValue, valueWidth)
        {
        }

        public ProTipSegment_TextWithValue(int width, string label, string value, bool colorValue = true, float valueWidth = 0.2f) : base(width, label)
        {
            // When colorValue is true, the value is wrapped in << and >> before it goes through
            // Strings.ColorStringCyanRed.
            Content2 = new GUIContent(Strings.ColorStringCyanRed(colorValue ? "<<" + value + ">>" : value));
            Content2Width = valueWidth;
            // The shared style is built only once, from the first instance's MainStyle, with 10
            // pixels of right padding. The fontSize line after it runs on every construction, so
            // the font size follows the newest MainStyle.
            if (RightAlignedStyle == null)
            {
                RightAlignedStyle = new GUIStyle(MainStyle)
                {
                    alignment = TextAnchor.MiddleRight,
                    padding =
                    {
                        right = 10
                    }
                };
            }
            RightAlignedStyle.fontSize = MainStyle.fontSize;
        }

        public override void Draw(Rect r)
        {
            GUILayout.BeginArea(r, ConsoleStyles.Instance.Styles.Tooltip.BoxStyle.Style);
            GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            // The label gets the rest of the width. With width 300 and valueWidth 0.2, the label
            // is 240 wide and the value 60.
            GUILayout.Label(Content, MainStyle, GUILayout.Width(FixedWidth * (1f - Content2Width)));
            GUILayout.Box(Content2, RightAlignedStyle, GUILayout.Width(FixedWidth * Content2Width));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }

        private static GUIStyle RightAlignedStyle;
    }
}
