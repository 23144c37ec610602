/*
 * Keeps the parent's bar behaviour (clicks, default line, text and text box) but draws the bar in
 * the nub-slide style. In place of a fill it draws a single nub at the value's place in the range.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
    /// <summary>A clamped number shown as a nub on a slide.</summary>
    public class SubjectiveFloatClampedWithNub<I> : SubjectiveFloatClampedWithBar<I>
    {
        public SubjectiveFloatClampedWithNub(IVS<float, I> min, IVS<float, I> max, IVS<float, I> currentValue, IVS<float, I> increment, I subject, IVS<string, I> displayString, Action<I, float> action, Func<I, float, string> result, IVS<IToolTip, I> tooltip, params string[] keys) : base(min, max, currentValue, increment, subject, displayString, action, result, tooltip, keys)
        {
        }

        protected override StylePlus BarStyle(SO_BuiltUi styles) => styles.Sliders.NubSlide;

        protected override void DrawFill(SO_BuiltUi styles, Rect rect, float value, float m, float M)
        {
            // Replaces the fill with one mark at the value's position between m and M, drawn in
            // the nub style.
            Bar.MarkALine(rect, value, m, M, 10f, styles.Sliders.Nub);
        }

        /// <summary>
        /// Hides the parent Quick so this call returns the nub type.
        /// </summary>
        public static new SubjectiveFloatClampedWithNub<I> Quick(I subject, float min, float max, float increment, IVS<float, I> getter, string label, Action<I, float> setter, ToolTip tip)
        {
            return new SubjectiveFloatClampedWithNub<I>(M.m<I>(min), M.m<I>(max), getter, M.m<I>(increment), subject, Label(label, getter), setter, (I s, float f) => string.Format(label, f), M.m<I>(tip));
        }
    }
}
