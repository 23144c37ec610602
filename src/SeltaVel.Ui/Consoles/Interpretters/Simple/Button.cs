/*
 * A clickable console element that can be triggered two ways: by typed input that matches one of
 * its keys, or by a mouse click when it is drawn. Typed input always reports the result text, but
 * it runs the effect only when apply is true. A click runs the main effect, or runs the
 * right-click action for any non-left input when that action is set. Each draw copies the
 * element's colours and justification onto the style just before the button is laid out.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public class Button : NoSubjectAbstract
    {
        public IV<StylePlus> Style;

        private Action _fnEffect;
        private IV<string> _fnResult;

        public Action fnEffectRightClick;

        public Button(IV<string> display, IV<Core.IToolTip> tip, IV<string> fnResult, Action fnEffect, params string[] keys) : base(display, tip, keys)
        {
            _fnResult = fnResult;
            _fnEffect = fnEffect;
            // The default look comes from the ConsoleStyles singleton; assign Style afterwards to
            // change it.
            Style = M.m(ConsoleStyles.Instance.Styles.Buttons.Button);
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
        {
            // The outcome is filled in before the apply check, so a call with apply false still
            // reports what would happen without running the effect.
            outcome = _fnResult.Get();

            if (apply)
            {
                _fnEffect();
            }

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            var style = Style.Get();

            style.BackgroundTintOnceOff = Color.Get();
            style.TextTintOnceOff = TextColor.Get();
            style.JustifyOnceOff = Justify;

            var button = style.LayoutButton(GetDisplayString(), ToolTipCode, GetOptions());

            if (button != InputType.None)
            {
                // When fnEffectRightClick is null, a right click falls back to the main effect
                // instead of doing nothing.
                if (button == InputType.LeftClick || fnEffectRightClick == null)
                {
                    _fnEffect();
                }
                else
                {
                    fnEffectRightClick();
                }
            }

            // GUI.tooltip holds the tooltip of the hovered control, so a match with this element's
            // code means the pointer is over this button.
            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);

                MouseOverFunction?.Invoke();
            }
        }

        /// <summary>
        /// Builds a button from a fixed label, tip and action. The result getter is null and no
        /// keys are given.
        /// </summary>
        public static Button Quick(string label, ToolTip tip, Action action)
        {
            return new Button(M.m(label), M.m(tip), null, action);
        }
    }
}
