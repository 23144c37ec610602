/*
 * Draws one horizontal row for editing a low/high pair of floats on a subject: a lower text box, a
 * bar with two nubs, and an upper text box. On each Draw, GatherData reads the bounds and both
 * values, and the bar may move one nub on a click. The moved value is then pushed through its
 * matching effect, and both text boxes are refreshed. Hover timing for the tooltip lives in one
 * start-time field, which is set on the first frame the mouse is over the row and cleared on later
 * repaints when it is elsewhere.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
    public class PairOfFloatsWithBar<I> : SubjectiveAbstract<I>
    {
        private readonly IVS<float, I> _fnCurrentValueLow;

        private readonly IVS<float, I> _fnCurrentValueHigh;

        private readonly IVS<float, I> _min;

        private readonly IVS<float, I> _max;

        private readonly IVS<float, I> _increment;

        private readonly Action<I, float> _fnEffectLow;

        private readonly Action<I, float> _fnEffectHigh;

        public readonly ATextBox<I> TextBoxLower;

        public readonly ATextBox<I> TextBoxUpper;

        public readonly ABar Bar;

        /// <summary>
        /// -1 means no hover is in progress; any other value is the real time the current hover
        /// began.
        /// </summary>
        private float _hoverStartTime = -1f;

        public PairOfFloatsWithBar(I subject, IVS<float, I> fnCurrentValueLow, IVS<float, I> fnCurrentValueHigh, IVS<float, I> min, IVS<float, I> max, IVS<float, I> increment, Action<I, float> fnEffectLow, Action<I, float> fnEffectHigh, IVS<string, I> display, IVS<IToolTip, I> tip) : base(subject, display, tip)
        {
            _fnCurrentValueLow = fnCurrentValueLow;
            _fnCurrentValueHigh = fnCurrentValueHigh;
            _min = min;
            _max = max;
            _increment = increment;
            _fnEffectLow = fnEffectLow;
            _fnEffectHigh = fnEffectHigh;
            // Both boxes share the increment getter, but each reads its own value and writes
            // through its own effect, with index 0 or 1.
            TextBoxLower = new ATextBox<I>(fnCurrentValueLow, increment, fnEffectLow, Subject, 0);
            TextBoxUpper = new ATextBox<I>(fnCurrentValueHigh, increment, fnEffectHigh, Subject, 1);
            Bar = new ABar(false);
        }

        /// <summary>
        /// This control has no key text and always reports false for typed console input.
        /// </summary>
        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override bool ProcessInputOnceKeyFound(System.Collections.Generic.List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            GUILayout.BeginHorizontal();
            DoTextBox(TextBoxLower, styles);
            // The same rect is used for click handling, both nubs and the label text, and the
            // click check runs before the values are read.
            Rect rect = Bar.PrimaryLayout(styles, styles.Sliders.NubSlide, GetDisplayString(), ToolTipCode);
            Bar.CheckForClick(rect);
            GatherData(out float currentLow, out float currentHigh, out float m, out float M, out float increment);
            // Only the nub reported as moving has its effect invoked. Both boxes are refreshed
            // afterwards.
            if (Bar.ActionClickWithTwoOptions(rect, out ABar.CurrentlyMoving currentlyMoving, ref currentLow, ref currentHigh, m, M, increment))
            {
                if (currentlyMoving == ABar.CurrentlyMoving.Low)
                {
                    _fnEffectLow?.Invoke(Subject, currentLow);
                }
                if (currentlyMoving == ABar.CurrentlyMoving.High)
                {
                    _fnEffectHigh?.Invoke(Subject, currentHigh);
                }
                TextBoxLower.UpdateText(Subject);
                TextBoxUpper.UpdateText(Subject);
            }
            // Both nubs are drawn from the values after any move, so a dragged nub shows at its
            // new place in the same pass.
            Bar.MarkALine(rect, currentLow, m, M, 10f, styles.Sliders.Nub);
            Bar.MarkALine(rect, currentHigh, m, M, 10f, styles.Sliders.Nub);
            styles.Sliders.BarContentsJustText.Rect(rect, GetDisplayString(), ToolTipCode);
            DoTextBox(TextBoxUpper, styles);
            GUILayout.EndHorizontal();
            _DrawToolTip(styles);
        }

        protected virtual void _DrawToolTip(SO_BuiltUi styles)
        {
            // GUI.tooltip matches this code only while the mouse is over a part drawn with it.
            if (GUI.tooltip == ToolTipCode)
            {
                if (_hoverStartTime == -1f)
                {
                    _hoverStartTime = GameTimer.Instance.RealTimeSinceStartUpCache;
                }
                TipDisplayer.Instance.SetTip(GetToolTip);
                // The wheel handler runs only after the hover has lasted more than 0.25 seconds.
                // For example, a hover starting at 3.0 qualifies from just after 3.25 onward.
                if (GameTimer.Instance.RealTimeSinceStartUpCache - _hoverStartTime > 0.25f)
                {
                    MouseWheel();
                }
            }
            else
            {
                // The start time is cleared only during a Repaint event, so other event passes
                // leave it unchanged.
                if (Event.current.type == EventType.Repaint)
                {
                    _hoverStartTime = -1f;
                }
            }
        }

        protected void MouseWheel()
        {

        }

        protected void DoTextBox(ATextBox<I> box, SO_BuiltUi styles)
        {
            // The box colours are read from the subject each time the box is drawn.
            box.TextBox(styles, ToolTipCode, Subject, Color.GetFromSubject(Subject), TextColor.GetFromSubject(Subject));
        }

        protected void GatherData(out float currentLow, out float currentHigh, out float m, out float M, out float increment)
        {
            M = _max.GetFromSubject(Subject);
            m = _min.GetFromSubject(Subject);
            increment = _increment.GetFromSubject(Subject);
            currentLow = _fnCurrentValueLow.GetFromSubject(Subject);
            currentHigh = _fnCurrentValueHigh.GetFromSubject(Subject);
            // Each value is clamped on its own, and it is written back only when it lies outside
            // the bounds. For example, with bounds 0 to 1, a low of -0.5 becomes 0 and goes
            // through the low effect, while a high of 0.7 is left alone.
            if (currentLow > M || currentLow < m)
            {
                currentLow = Mathf.Clamp(currentLow, m, M);
                _fnEffectLow?.Invoke(Subject, currentLow);
            }
            if (currentHigh > M || currentHigh < m)
            {
                currentHigh = Mathf.Clamp(currentHigh, m, M);
                _fnEffectHigh?.Invoke(Subject, currentHigh);
            }
        }
    }
}
