/*
 * Shows one float of a subject as a label and a text box, and reads typed commands made of a key
 * and a number. The minimum, maximum, current value and increment are all getters read against the
 * subject when needed, so the limits can change with it. A typed value is clamped to the range and
 * turned into an outcome text. It is written through the effect action only when apply is set, and
 * the text box is then refreshed. Quick builds one from constant bounds and a single format string
 * that serves as both label and outcome.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
    /// <summary>A number of the subject, clamped between a minimum and a maximum: a label and a text box, and the typed command "key value".</summary>
    public class SubjectiveFloatClamped<I> : SubjectiveAbstract<I>
    {
        protected readonly IVS<float, I> _min;

        protected readonly IVS<float, I> _max;

        protected readonly IVS<float, I> fnCurrentValue;

        protected readonly IVS<float, I> Increment;

        protected readonly Action<I, float> fnEffect;

        protected readonly Func<I, float, string> fnResult;

        protected readonly ATextBox<I> TextBox;

        public SubjectiveFloatClamped(IVS<float, I> min, IVS<float, I> max, IVS<float, I> currentValue, IVS<float, I> increment, I subject, IVS<string, I> displayString, Action<I, float> action, Func<I, float, string> result, IVS<IToolTip, I> tooltip, params string[] keys) : base(subject, displayString, tooltip, keys)
        {
            _min = min;
            _max = max;
            fnCurrentValue = currentValue;
            Increment = increment;
            fnEffect = action;
            fnResult = result;
            // The box gets the same getters and action, so typing in the box and typing the
            // command both write through one setter.
            TextBox = new ATextBox<I>(currentValue, increment, action, subject) { Min = min, Max = max };
        }

        public override string GetKeyString(string key)
        {
            // With key "speed", min 0 and max 10 this gives "speed <size=10>[0 to 10]</size>", the
            // rich-text size tag shrinking the range part.
            return string.Format("{0} <size=10>[{1} to {2}]</size>", key, _min.GetFromSubject(Subject), _max.GetFromSubject(Subject));
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            // Returning false reports no match, so a bare key with no value is refused.
            if (wordsInInputExcludingKey.Count == 0)
            {
                return false;
            }

            // Only the first word after the key is read; any later words are ignored.
            Strings.StringToNumConversion number = Strings.StringToNumber(wordsInInputExcludingKey[0], false);
            if (!number.Success)
            {
                return false;
            }

            // With a range of 0 to 10, "15" becomes 10 and "-3" becomes 0.
            float value = number.ClampAndReturn(_min.GetFromSubject(Subject), _max.GetFromSubject(Subject));
            // The outcome is set even when apply is false, so a preview of the result exists
            // without touching the subject.
            outcome = fnResult?.Invoke(Subject, value);
            if (apply)
            {
                fnEffect?.Invoke(Subject, value);
                // Refreshed so the box shows the new value instead of its old text.
                TextBox.UpdateText(Subject);
            }

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            GUILayout.BeginHorizontal();
            styles.Display.DisplayText.Layout(GetDisplayString(), ToolTipCode, GetOptions());
            DrawTextBox(styles);
            GUILayout.EndHorizontal();
            DrawToolTip();
        }

        protected void DrawTextBox(SO_BuiltUi styles)
        {
            TextBox.TextBox(styles, ToolTipCode, Subject, Color.GetFromSubject(Subject), TextColor.GetFromSubject(Subject));
        }

        protected void DrawToolTip()
        {
            // GUI.tooltip equals this code only while the pointer is over a control tagged with it
            // in this pass.
            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
                MouseOverFunction?.Invoke(Subject);
            }
        }

        protected static IVS<string, I> Label(string label, IVS<float, I> getter)
        {
            // The format is filled with the getter's value on each call: "Speed {0}" with a value
            // of 3 gives "Speed 3".
            return M.m<I>((I s) => string.Format(label, getter.GetFromSubject(s)));
        }

        public static SubjectiveFloatClamped<I> Quick(I subject, float min, float max, float increment, IVS<float, I> getter, string label, Action<I, float> setter, ToolTip tip)
        {
            // The same label string formats the outcome, with the clamped typed value in place of
            // the current one.
            return new SubjectiveFloatClamped<I>(M.m<I>(min), M.m<I>(max), getter, M.m<I>(increment), subject, Label(label, getter), setter, (I s, float f) => string.Format(label, f), M.m<I>(tip));
        }
    }
}
