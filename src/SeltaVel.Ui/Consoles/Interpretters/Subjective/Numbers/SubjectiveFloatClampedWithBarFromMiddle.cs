/*
 * Fills the bar between a middle value and the current value instead of from the left edge. Values
 * below the middle fill to its left, and values above fill to its right. The middle is a getter
 * read against the subject on each draw.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
    /// <summary>A clamped number shown as a bar filled from a middle value to its value.</summary>
    public class SubjectiveFloatClampedWithBarFromMiddle<I> : SubjectiveFloatClampedWithBar<I>
    {
        private readonly IVS<float, I> _middle;

        public SubjectiveFloatClampedWithBarFromMiddle(IVS<float, I> min, IVS<float, I> max, IVS<float, I> currentValue, IVS<float, I> increment, IVS<float, I> middle, I subject, IVS<string, I> displayString, Action<I, float> action, Func<I, float, string> result, IVS<IToolTip, I> tooltip, params string[] keys) : base(min, max, currentValue, increment, subject, displayString, action, result, tooltip, keys)
        {
            _middle = middle;
            // Also handed to the base class through its _mid field.
            _mid = middle;
        }

        protected override void DrawFill(SO_BuiltUi styles, Rect rect, float value, float m, float M)
        {
            float from = Fraction(_middle.GetFromSubject(Subject), m, M);
            float to = Fraction(value, m, M);
            Fill.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            // Range 0 to 10 with middle 5: a value of 2 gives a fill starting at 0.2 of the width
            // and spanning 0.3. A value of 8 gives a fill starting at 0.5 and also spanning 0.3.
            Fill.Rect(new Rect(rect.x + rect.width * Mathf.Min(from, to), rect.y, rect.width * Mathf.Abs(to - from), rect.height), "");
        }

        /// <summary>
        /// The middle here is a constant, like the bounds.
        /// </summary>
        public static SubjectiveFloatClampedWithBarFromMiddle<I> Quick(I subject, float min, float max, float increment, float middle, IVS<float, I> getter, string label, Action<I, float> setter, ToolTip tip)
        {
            return new SubjectiveFloatClampedWithBarFromMiddle<I>(M.m<I>(min), M.m<I>(max), getter, M.m<I>(increment), M.m<I>(middle), subject, Label(label, getter), setter, (I s, float f) => string.Format(label, f), M.m<I>(tip));
        }
    }
}
