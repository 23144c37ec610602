/*
 * Provides the general text button bound to a subject. Its label, tooltip, style and colours come
 * from getters evaluated against the subject, and both console key input and a GUI click lead to
 * the same effect delegate. The constructor sets a default button style and white tints, which
 * callers may replace afterwards. Before layout, Draw also applies justification, wrapping and
 * fading, and afterwards it highlights the button when the tutorial targets it.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using UnityEngine;

// ReSharper disable once CheckNamespace

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons
{
    public class SubjectiveButton<I> : SubjectiveAbstract<I>
    {

        Action<I> _fnEffect;
        IVS<string, I> _fnResult;

        /// <summary>
        /// Handler for non-left clicks; when it is null, a right click runs _fnEffect just like a
        /// left click.
        /// </summary>
        public Action<I> fnEffectRightClick = null;

        public SubjectiveButton(
                I subject,
                IVS<string, I> displayString,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, displayString, tooltip, keys)
        {
            _fnEffect = fnEffect;
            _fnResult = fnResult;
            // These defaults are assigned after the base constructor has run; callers can still
            // reassign Style, Color or TextColor afterwards.
            Style = M.m<I>(ConsoleStyles.Instance.Styles.Buttons.Button);
            Color = M.m<I>(UnityEngine.Color.white);
            TextColor = M.m<I>(UnityEngine.Color.white);
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        /// <summary>
        /// Ignores the words after the key: it reports the result string, runs the effect only when
        /// applying, and always returns true.
        /// </summary>
        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            outcome = _fnResult.GetFromSubject(Subject);
            if (apply)
            {
                _fnEffect(Subject);
            }

            return true;        
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // ToolTipCode is read once, so the tooltip check and the tutorial check compare
            // against the same value.
            var toolTipCode = ToolTipCode;

            StylePlus style = Style.GetFromSubject(Subject);
            style.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            style.TextTintOnceOff = TextColor.GetFromSubject(Subject);
            style.JustifyOnceOff = Justify;
            style.WrapOnceOff = WrapText;
            
            FadeOutThese(style);

            InputType toggled = style.LayoutButton(GetDisplayString(), toolTipCode, GetOptions());

            if (toggled != InputType.None)
            {
                if ((toggled == InputType.LeftClick) || (fnEffectRightClick == null))
                {
                    // Non-left input falls back to this main effect unless fnEffectRightClick has
                    // been set.
                    _fnEffect(Subject);
                }
                else
                {
                    fnEffectRightClick(Subject);
                }
            }

            if (GUI.tooltip == toolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
                MouseOverFunction?.Invoke(Subject);
            }
     
            // The tutorial target is matched by tooltip code rather than by object reference.
            // GetLastRect gives the rectangle of the button just laid out, and that rectangle is
            // highlighted.
            if (TutorialSettings.CheckThis.ThisObject_NotByReference(toolTipCode))
            {
                TutorialSettings.Highlight.ThisRect(GUILayoutUtility.GetLastRect());
            }
        }

        public static SubjectiveButton<I> Quick(I subject, string label, ToolTip tip, Action<I> action)
        {
            // Wraps the label and tip with M.m and passes null as the result getter, keeping the
            // constructor's argument order.
            return new SubjectiveButton<I>(subject, M.m<I>(label), M.m<I>(tip), null , action);
        }
    }
}
