/*
 * Draws the clamped number as a bar with its text laid over it, all in one horizontal row. The
 * steps run in order: lay out the bar, take its rect in screen coordinates for click tests, gather
 * the value and range, let a click change the value, then draw fill, default line and text. The
 * text box comes last and can be turned off. The fill width is the value's fraction of the range.
 * Subclasses swap the bar style and the fill drawing.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
    /// <summary>A clamped number shown as a bar filled up to its value; a click or drag on the bar sets it, the text box beside it takes a typed value.</summary>
    public class SubjectiveFloatClampedWithBar<I> : BarsCommon<I>
    {
        public StylePlus Fill = ConsoleStyles.Instance.Styles.Sliders.Fill;

        public bool DisplayTextBox = true;

        public SubjectiveFloatClampedWithBar(IVS<float, I> min, IVS<float, I> max, IVS<float, I> currentValue, IVS<float, I> increment, I subject, IVS<string, I> displayString, Action<I, float> action, Func<I, float, string> result, IVS<IToolTip, I> tooltip, params string[] keys) : base(min, max, currentValue, increment, subject, displayString, action, result, tooltip, keys)
        {
        }

        protected virtual StylePlus BarStyle(SO_BuiltUi styles) => styles.Sliders.BarContents;

        public override void Draw(SO_BuiltUi styles)
        {
            GUILayout.BeginHorizontal();
            Rect rect = Bar.PrimaryLayout(styles, BarStyle(styles), GetDisplayString(), ToolTipCode);
            // Must follow the layout call directly, since it reads the last laid-out rect; clicks
            // are tested in screen coordinates.
            Rect rectOnScreen = UiHelp.GetLastRectOnScreen();
            Bar.CheckForClick(rectOnScreen);
            float value = GatherData(out float m, out float M);
            // The value goes by reference, so the fill below uses whatever the click handling
            // leaves in it.
            ActionClick(rectOnScreen, ref value, m, M);
            DrawFill(styles, rect, value, m, M);
            MarkADefaultLine(rect, m, M);
            // Drawn after the fill so the text sits on top of it.
            styles.Sliders.BarContentsJustText.Rect(rect, GetDisplayString(), ToolTipCode);
            if (DisplayTextBox)
            {
                DrawTextBox(styles);
            }
            GUILayout.EndHorizontal();
            DrawToolTip();
        }

        protected virtual void DrawFill(SO_BuiltUi styles, Rect rect, float value, float m, float M)
        {
            Fill.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            Fill.Rect(new Rect(rect.x, rect.y, rect.width * Fraction(value, m, M), rect.height), "");
        }

        /// <summary>
        /// A value of 5 in 0 to 20 gives 0.25. When M is not above m it gives 0, which avoids
        /// dividing by zero. Values outside the range are clamped so the fill never passes the
        /// bar's ends.
        /// </summary>
        protected static float Fraction(float value, float m, float M) => M > m ? Mathf.Clamp01((value - m) / (M - m)) : 0f;

        /// <summary>
        /// Hides the base Quick so this call returns the bar type.
        /// </summary>
        public static new SubjectiveFloatClampedWithBar<I> Quick(I subject, float min, float max, float increment, IVS<float, I> getter, string label, Action<I, float> setter, ToolTip tip)
        {
            return new SubjectiveFloatClampedWithBar<I>(M.m<I>(min), M.m<I>(max), getter, M.m<I>(increment), subject, Label(label, getter), setter, (I s, float f) => string.Format(label, f), M.m<I>(tip));
        }
    }
}
