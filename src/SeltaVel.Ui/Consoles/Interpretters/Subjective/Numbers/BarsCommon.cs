/*
 * Base for bar-style numeric controls that keep a subject's float between per-subject min and max
 * bounds. Subclasses call GatherData to read the bounds and the current value, then pass those
 * bounds to ActionClick to apply a bar click and to MarkADefaultLine to draw a centre marker.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
    public abstract class BarsCommon<I> : SubjectiveFloatClamped<I>
    {
        /// <summary>
        /// Optional centre-value getter; while null, MarkADefaultLine draws nothing.
        /// </summary>
        public IVS<float, I> _mid;

        protected ABar Bar;

        protected BarsCommon(IVS<float, I> min, IVS<float, I> max, IVS<float, I> currentValue, IVS<float, I> increment, I subject, IVS<string, I> displayString, Action<I, float> action, Func<I, float, string> result, IVS<IToolTip, I> tooltip, params string[] keys) : base(min, max, currentValue, increment, subject, displayString, action, result, tooltip, keys)
        {
            // The bar is told whether the effect action is missing.
            Bar = new ABar(action == null);
        }

        public void MarkADefaultLine(Rect rectInScreen, float m, float M)
        {
            if (_mid != null)
            {
                Bar.MarkALine(rectInScreen, _mid.GetFromSubject(Subject), m, M, 2f, ConsoleStyles.Instance.Styles.Sliders.CentreMarker);
            }
        }

        protected float GatherData(out float m, out float M)
        {
            M = _max.GetFromSubject(Subject);
            m = _min.GetFromSubject(Subject);
            float value = fnCurrentValue.GetFromSubject(Subject);
            // An out-of-range value is clamped and written back through the effect. For example,
            // with bounds 0 to 10, a value of 12 becomes 10 before it is returned.
            if (value > M || value < m)
            {
                value = Clamping.Clamp(value, m, M);
                fnEffect?.Invoke(Subject, value);
            }
            return value;
        }

        protected void ActionClick(Rect rectInScreen, ref float theValue, float m, float M)
        {
            // The effect runs and the text box is refreshed only when the bar reports a changed
            // value.
            if (Bar.ActionClick(rectInScreen, ref theValue, m, M, Increment.GetFromSubject(Subject)))
            {
                fnEffect?.Invoke(Subject, theValue);
                TextBox.UpdateText(Subject);
            }
        }
    }
}
