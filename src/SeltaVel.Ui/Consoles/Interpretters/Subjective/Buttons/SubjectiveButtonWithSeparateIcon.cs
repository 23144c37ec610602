/*
 * Draws a two-part button in one horizontal row. The first part is an icon-only button holding the
 * texture, and the second is an optional text button; together they act as one control. Their
 * input types are merged, so a click on either part runs the effect. Both parts share one tooltip
 * code, so hovering either shows the same tip. Console input works as for the other subjective
 * buttons: arguments are ignored and the effect runs only when applying.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

// ReSharper disable once CheckNamespace

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons
{

    public class SubjectiveButtonWithSeparateIcon<I> : SubjectiveAbstract<I>
    {

        /// <summary>
        /// Set only in the constructor and assigned to the icon style on each draw.
        /// </summary>
        UnityEngine.Texture2D _texture;

        Action<I> _fnEffect = null;
        IVS<string, I> _fnResult = null;

        public Action<I> fnEffectRightClick = null;

        public SubjectiveButtonWithSeparateIcon(
                I subject,
                IVS<string, I> displayString,
                IVS<IToolTip, I> tooltip,
                IVS<string, I> fnResult,
                Action<I> fnEffect,
                Texture2D tex,
                params string[] keys
            )
            : base(subject, displayString, tooltip, keys)
        {
            _fnEffect = fnEffect;
            _fnResult = fnResult;
            // ButtonNoBoarder styles the text part only; the icon part always uses ButtonJustIcon
            // from ConsoleStyles, as set in Draw.
            Style = M.m<I>(ConsoleStyles.Instance.Styles.Buttons.ButtonNoBoarder);
            Color = M.m<I>(UnityEngine.Color.white);
            TextColor = M.m<I>(UnityEngine.Color.white);
            _texture = tex;
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            // Reports the result string for any input after the key; the effect runs only when
            // apply is true.
            outcome = _fnResult.GetFromSubject(Subject);
            if (apply)
            {
                _fnEffect(Subject);
            }

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // The icon style is taken straight from ConsoleStyles rather than from a getter, so
            // its tints and texture are set here on every draw before use.
            StylePlus iconStyle = ConsoleStyles.Instance.Styles.Buttons.ButtonJustIcon;
            iconStyle.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            iconStyle.TextTintOnceOff = TextColor.GetFromSubject(Subject);

            StylePlus style = Style.GetFromSubject(Subject);
            style.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            style.TextTintOnceOff = TextColor.GetFromSubject(Subject);

            // The text style's left margin is saved and set to 2 so the label sits close to the
            // icon; it is put back at the end of Draw, so later draws start from the saved value.
            int left = style.Style.margin.left;
            style.Style.margin.left = 2;

            FadeOutThese(iconStyle, style);

            GUILayout.BeginHorizontal();

            iconStyle.Texture = _texture;
            // An empty label leaves the texture as the icon button's only content.
            var iconInputType = iconStyle.LayoutButton("", ToolTipCode, GetOptions());

            InputType inputType;

            // A null display string drops the text part. In both branches the horizontal group is
            // closed before the input is acted on, so any effect runs after the row is complete.
            if (GetDisplayString() != null)
            {
                inputType = style.LayoutButton(GetDisplayString(), ToolTipCode, GetHeightOptionsOnly());

                GUILayout.EndHorizontal();

                // InputTypeMerge.Merge folds the two results into one input type, which then
                // decides between the main effect and the right-click handler.
                inputType = InputTypeMerge.Merge(iconInputType, inputType);
            }
            else
            {
                GUILayout.EndHorizontal();
                inputType = iconInputType;
            }

            if (inputType != InputType.None)
            {
                if ((inputType == InputType.LeftClick) || (fnEffectRightClick == null))
                {
                    _fnEffect(Subject);
                }
                else
                {
                    fnEffectRightClick(Subject);
                }
            }

            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
                MouseOverFunction?.Invoke(Subject);
            }

            // The restore comes after the effect and tooltip handling, so the narrowed margin
            // stays in place for the whole of this draw.
            style.Style.margin.left = left;
        }

        public static SubjectiveButtonWithSeparateIcon<I> Quick(I subject, string label, Texture2D texture, ToolTip tip, Action<I> action)
        {
            // Passes null as the result getter and places the texture after the effect, matching
            // the constructor's order.
            return new SubjectiveButtonWithSeparateIcon<I>(subject, M.m<I>(label), M.m<I>(tip), null, action, texture);
        }
    }
}
