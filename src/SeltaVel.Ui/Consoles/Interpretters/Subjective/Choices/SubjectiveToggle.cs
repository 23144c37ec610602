/*
 * Provides a two-state toggle bound to a subject. The current state is read through a getter on
 * each use and changed only through the effect delegate, which receives the requested state. From
 * the console it accepts the words on and off, but only when they would change the state. On
 * screen it is a button whose style shows the state and whose click asks for the opposite state.
 * It also highlights itself when the tutorial targets its tooltip code.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Consoles.Styles.Modifiers;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

// ReSharper disable once CheckNamespace

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices
{

    public class SubjectiveToggle<I> : SubjectiveAbstract<I>
    {

        /// <summary>
        /// Right-click handler, receiving the same negated state as the main effect; when it is
        /// null, right clicks use fnEffect.
        /// </summary>
        public Action<I, bool> fnEffectRightClick = null;

        protected Action<I, bool> fnEffect;
        /// <summary>
        /// Builds the console outcome text from the subject and the state being requested.
        /// </summary>
        protected Func<I, bool, string> fnResult;
        protected Func<I, bool> fnCurrentValue;

        public SubjectiveToggle(
                I subject,
                IVS<string, I> displayString,
                IVS<IToolTip, I> tooltip,
                Action<I, bool> action,
                Func<I, bool, string> result,
                Func<I, bool> current,
                params string[] keys
            )
            : base(subject, displayString, tooltip, keys)
        {
            fnEffect = action;
            fnResult = result;
            fnCurrentValue = current;
        }

        public override string GetKeyString(string key)
        {
            // Adds a small rich-text hint listing the two accepted words.
            return string.Format("{0} <size=10>[on off]</size>", key);
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and a word that would not change the state is
        /// rejected. With the toggle on, "off" returns true, reports fnResult for false and applies
        /// it if asked, while "on" returns false. Words after the first are ignored, and a false
        /// return leaves outcome unchanged.
        /// </summary>
        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            if (wordsInInputExcludingKey.Count > 0)
            {
                var current = fnCurrentValue.Invoke(Subject);

                if ((wordsInInputExcludingKey[0] == "on") && (!current))
                {
                    outcome = fnResult.Invoke(Subject, true);
                    if (apply)
                    {
                        fnEffect.Invoke(Subject, true);
                    }
                    return true;
                }
                else if ((wordsInInputExcludingKey[0] == "off") && (current))
                {
                    outcome = fnResult.Invoke(Subject, false);
                    if (apply)
                    {
                        fnEffect.Invoke(Subject, false);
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
            // Read once; both the style choice and the requested new state use this value.
            bool current = fnCurrentValue.Invoke(Subject);

            // ToggleActive marks the on state and Toggle the off state; both come from the shared
            // ConsoleStyles.
            StylePlus style = current 
                    ? ConsoleStyles.Instance.Styles.Choices.ToggleActive 
                    : ConsoleStyles.Instance.Styles.Choices.Toggle;

            FadeOutThese(style);

            style.TextTint = TextColor.GetFromSubject(Subject);
            style.JustifyOnceOff = Justify;
            style.WrapOnceOff = WrapText;
            
            InputType toggled = style.LayoutButton(GetDisplayString(), ToolTipCode, GetOptions());

            // Any input passes !current, so a click always requests the opposite of the state read
            // above.
            if (toggled != InputType.None)
            {
                if ((toggled == InputType.LeftClick) || (fnEffectRightClick == null))
                {
                    fnEffect.Invoke(Subject, !current);
                }
                else
                {
                    fnEffectRightClick.Invoke(Subject, !current);
                }
            }

            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
                MouseOverFunction?.Invoke(Subject);
            }

            // GetLastRect is the rectangle of the toggle just laid out, which the tutorial
            // highlights when it targets this tooltip code.
            if (TutorialSettings.CheckThis.ThisObject_NotByReference(ToolTipCode))
            {
                TutorialSettings.Highlight.ThisRect(GUILayoutUtility.GetLastRect());
            }
        }

        public static SubjectiveToggle<I> Quick(I subject, string label, ToolTip tip, Action<I, bool> action, Func<I, bool> currentState)
        {
            // Wraps the label and tip with M.m and passes null as the result function, because
            // Quick takes no result argument.
            return new SubjectiveToggle<I>(subject, M.m<I>(label), M.m<I>(tip), action, null, currentState);
        }

    }
}
