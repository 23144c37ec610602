/*
 * Defines console buttons that show a texture-based style instead of a text label.
 * SubjectiveButtonSpecial passes an empty display string to its base, and each subclass only swaps
 * in a style built around one fixed texture. Two paths reach the same effect delegate. From
 * console text input, a matched key reports the result string and runs the effect only when
 * applying. From the drawn GUI button, a click runs the effect, or, for a non-left click with a
 * right-click handler set, that handler instead. Draw lays out controls and reads GUI.tooltip, so
 * it must run inside a GUILayout pass.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Consoles.Styles.Modifiers;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

// ReSharper disable once CheckNamespace

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons.Custom
{
    /// <summary>
    /// Square button variant whose only difference is the tick texture; console input and drawing
    /// both come from SubjectiveButtonSpecial.
    /// </summary>
    public class SubjectiveButtonSpecialTick<I> : SubjectiveButtonSpecial<I>
    {

        public SubjectiveButtonSpecialTick(
                I subject,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, tooltip, fnResult, fnEffect, keys)
        {

            // The lambda given to M.mEvalOnce ignores its subject argument, so the style does not
            // depend on which subject is drawn; every subclass here repeats this pattern with a
            // different texture.
            Style = M.mEvalOnce<I>(a => ConsoleStyles.Instance.Styler.Buttons.SquareButton.HardCopy(TexChange.TickButton()));
        }
    }

    public class SubjectiveButtonSpecial<I> : SubjectiveAbstract<I>
    {
        /// <summary>
        /// When true, Draw wraps the button in a horizontal group with flexible space on each side,
        /// so it sits centred in its row.
        /// </summary>
        public bool HorizontalAlignCentre = false;

        /// <summary>
        /// Optional handler for clicks other than left clicks; while it is null, every click runs
        /// the main effect.
        /// </summary>
        public Action<I> FnEffectRightClick = null;

        readonly Action<I> _fnEffect = null;
        readonly IVS<string, I> _fnResult = null;


        public SubjectiveButtonSpecial(
                I subject,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, M.m<I>(""), tooltip, keys)
        {
            _fnEffect = fnEffect;
            _fnResult = fnResult;
        }

        public override string GetKeyString(string key)
        {
            // Keys are matched and listed as they are, with no argument hint, because the command
            // takes no arguments.
            return key;
        }

        /// <summary>
        /// Any words after the key are ignored. The result string is always computed, the effect
        /// runs only when apply is true, and true is returned so the key alone counts as a match.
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
            if (HorizontalAlignCentre)
            {
                // The matching EndHorizontal at the end of Draw runs under the same flag; if the
                // two checks differed, the GUILayout groups would be unbalanced.
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
            }

            // Tints are set on every draw from the Color and TextColor getters, so they follow the
            // current subject before the button is laid out.
            StylePlus style = Style.GetFromSubject(Subject);
            style.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            style.TextTintOnceOff = TextColor.GetFromSubject(Subject);
            var inputType = style.LayoutButton(GetDisplayString(), ToolTipCode, GetOptions());

            if (inputType != InputType.None)
            {
                // A left click always runs _fnEffect; any other input type also falls back to it
                // when no right-click handler is set.
                if ((inputType == InputType.LeftClick) || (FnEffectRightClick == null))
                {
                    _fnEffect(Subject);
                }
                else
                {
                    FnEffectRightClick(Subject);
                }
            }

            // GUI.tooltip holds the tooltip string of the hovered control, so a match with
            // ToolTipCode means this button is under the mouse; the tip getter and the optional
            // mouse-over callback are then handed on.
            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
                MouseOverFunction?.Invoke(Subject);
            }

            if (HorizontalAlignCentre)
            {
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
            }
        }
    }

    /// <summary>
    /// Square button shown with the payment texture.
    /// </summary>
    public class SubjectiveButtonSpecialCompleteTransaction<I> : SubjectiveButtonSpecial<I>
    {

        public SubjectiveButtonSpecialCompleteTransaction(
                I subject,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, tooltip, fnResult, fnEffect, keys)
        {
            Style = M.mEvalOnce<I>(a => ConsoleStyles.Instance.Styler.Buttons.SquareButton.HardCopy(TexChange.PaymentButton()));
        }
    }

    /// <summary>
    /// Square button shown with the delete texture.
    /// </summary>
    public class SubjectiveButtonSpecialDelete<I> : SubjectiveButtonSpecial<I>
    {

        public SubjectiveButtonSpecialDelete(
                I subject,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, tooltip, fnResult, fnEffect, keys)
        {
            Style = M.mEvalOnce<I>(a => ConsoleStyles.Instance.Styler.Buttons.SquareButton.HardCopy(TexChange.DeleteButton()));
        }
    }

    /// <summary>
    /// Square button shown with the down texture.
    /// </summary>
    public class SubjectiveButtonSpecialDown<I> : SubjectiveButtonSpecial<I>
    {

        public SubjectiveButtonSpecialDown(
                I subject,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, tooltip, fnResult, fnEffect, keys)
        {
            Style = M.mEvalOnce<I>(a => ConsoleStyles.Instance.Styler.Buttons.SquareButton.HardCopy(TexChange.DownButton()));
        }
    }

    /// <summary>
    /// Unlike the square variants, this one starts from the plain Button style, combined with the
    /// favourite texture.
    /// </summary>
    public class SubjectiveButtonSpecialFavourite<I> : SubjectiveButtonSpecial<I>
    {

        public SubjectiveButtonSpecialFavourite(
                I subject,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                params string[] keys
            )
            : base(subject, tooltip, fnResult, fnEffect, keys)
        {
            Style = M.mEvalOnce<I>(a => ConsoleStyles.Instance.Styler.Buttons.Button.HardCopy(TexChange.FavouriteButton()));
        }
    }
}
