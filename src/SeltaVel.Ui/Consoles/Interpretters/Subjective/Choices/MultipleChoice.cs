/*
 * Lets the user pick one value from a fixed set of labelled choices, either by typing the key
 * followed by a choice label or by clicking one of a row of toggle buttons. The current value is
 * read through a getter and changed only through the effect delegate, while a comparer decides
 * which entry appears selected. The dictionary supplies both the labels and the values. Its
 * enumeration order sets the order of the buttons, and its lookup decides which typed words are
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

// ReSharper disable once CheckNamespace

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices
{
    public class MultipleChoice<I, TChoice> : SubjectiveAbstract<I>
    {
        /// <summary>
        /// Static, so one localisation file serves all instances of each closed generic type; every
        /// lookup supplies English fallback text.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("UI_Consoles_MultipleChoice");

        /// <summary>
        /// Maps each label, shown on screen and typed in the console, to the value it selects; the
        /// constructor stores the caller's dictionary reference.
        /// </summary>
        readonly Dictionary<string, TChoice> _dictionary;

        protected Action<I, TChoice> fnEffect;
        protected Func<I, TChoice, string> fnResult;
        protected Func<I, TChoice> fnCurrentValue;
        /// <summary>
        /// Decides which entry counts as the current one when drawing; the first argument is the
        /// entry's value and the second the current value.
        /// </summary>
        protected Func<TChoice, TChoice, bool> fnCompare;

        public MultipleChoice(
                I subject,
                IVS<string, I> displayString,
                IVS<IToolTip, I> tooltip,
                Dictionary<string, TChoice> dictionary,
                Action<I, TChoice> action,
                Func<I, TChoice, string> result,
                Func<I, TChoice> current,
                Func<TChoice, TChoice, bool> comparer,
                params string[] keys
            )
            : base(subject, displayString, tooltip, keys)
        {
            _dictionary = dictionary;
            fnEffect = action;
            fnResult = result;
            fnCurrentValue = current;
            fnCompare = comparer;
        }

        public override string GetKeyString(string key)
        {
            // Appends the accepted choice labels, joined by CommaSeparate, in small rich text
            // after the key, so the console hint lists the options.
            return string.Format("{0} <size=10>[{1}]</size>", key,
                _dictionary.Keys.ToList().CommaSeparate(t => t));
        }

        /// <summary>
        /// Only the first word after the key is used, and it must be found in the dictionary; with
        /// no words or an unknown word the method returns false and leaves outcome untouched.
        /// Example: labels low and high mapping to values 1 and 2, current 1, input high gives an
        /// outcome swapping from 1 to 2. When applying, the effect is then called with 2.
        /// </summary>
        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            if (wordsInInputExcludingKey.Count > 0)
            {
                if (_dictionary.TryGetValue(wordsInInputExcludingKey[0], out var choice))
                {
                    // The old value is read before any change so the outcome can name both values;
                    // note that the ToString of the values is used, not the labels.
                    var old = fnCurrentValue.Invoke(Subject);
                    outcome = _locFile.Format("String_Outcome",  "Swap from {0} to {1}", old.ToString(), choice.ToString());

                    if (apply)
                    {
                        fnEffect.Invoke(Subject, choice);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            GUILayout.BeginHorizontal();
            styles.Display.DisplayText.Layout(GetDisplayString(), "");
        
            // Read once before the loop, so a choice clicked this frame is still compared against
            // the old value until the next draw.
            TChoice current = fnCurrentValue.Invoke(Subject);

            foreach (var kvp in _dictionary)
            {
                // The selected entry is drawn with Layout, and its result is not checked, so
                // clicking it does nothing; the other entries are buttons.
                if (fnCompare.Invoke(kvp.Value, current))
                {
                    // Each entry's tooltip code is ToolTipCode plus its label, so hovering shows a
                    // tip for that entry alone.
                    styles.Choices.ToggleActive.Layout(kvp.Key, ToolTipCode + kvp.Key);
                    if (GUI.tooltip == ToolTipCode + kvp.Key)
                    {
                        TipDisplayer.Instance.SetTip(new ToolTip(_locFile.Get("Tip_ThisOptionIsSelected", "This option is selected"), 200));
                    }
                }
                else
                {
                    InputType toggled = styles.Choices.Toggle.LayoutButton(kvp.Key, ToolTipCode + kvp.Key);

                    // Any input type, left or right, selects the entry; there is no separate
                    // right-click handling here.
                    if (toggled != InputType.None)
                    {
                        fnEffect.Invoke(Subject, kvp.Value);
                    }

                    if (GUI.tooltip == ToolTipCode + kvp.Key)
                    {
                        TipDisplayer.Instance.SetTip(new ToolTip(_locFile.Get("Tip_SelectThisOption", "Select this option"), 200));
                    }
                }
            }

            // The flexible space pushes the label and choices to the left of the row.
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
    }
}
