/*
 * A tab button whose look switches to the selected tab style whenever fnIsActive returns true.
 * Typed key input and clicks behave as they do for Button: the result text is reported, the effect
 * runs on apply or on a left click, and the right-click action runs for other clicks when it is
 * set. The size estimate measures the display text with the unselected tab style from
 * ConsoleStyles, while Draw takes its styles from the SO_BuiltUi argument.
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
    public class Tab : NoSubjectAbstract
    {
        private Action _fnEffect = null;
        private IV<string> _fnResult = null;
        private Func<bool> _fnIsActive = null;

        public Action fnEffectRightClick = null;

        public Tab(IV<string> displayString, IV<Core.IToolTip> tooltip, IV<string> fnResult, Action fnEffect,
            Func<bool> fnIsActive, params string[] keys) : base(displayString, tooltip, keys)
        {
            _fnEffect = fnEffect;
            _fnResult = fnResult;

            _fnIsActive = fnIsActive;
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        public override Vector2 EstimateRectRequired()
        {
            return ConsoleStyles.Instance.Styles.Tabs.TabButton.Style.CalcSize(new GUIContent(GetDisplayString(),
                ToolTipCode));
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
        {
            outcome = _fnResult.Get();

            if (apply)
            {
                _fnEffect();
            }

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // GUI.backgroundColor is global GUI state, so it is set here and put back to white
            // after the button; otherwise later controls would inherit this tint.
            GUI.backgroundColor = Color.Get();

            // fnIsActive is called on every draw, so it must not be null.
            var style = _fnIsActive() ? styles.Tabs.TabButtonSelected : styles.Tabs.TabButton;

            // Passes an empty options array, so prescribed sizes from GetOptions do not affect
            // tabs.
            var button = style.LayoutButton(GetDisplayString(), ToolTipCode, new GUILayoutOption[0]);

            if (button != InputType.None)
            {
                if (button == InputType.LeftClick || fnEffectRightClick == null)
                {
                    _fnEffect();
                }
                else
                {
                    fnEffectRightClick();
                }
            }

            GUI.backgroundColor = UnityEngine.Color.white;

            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }
    }
}
