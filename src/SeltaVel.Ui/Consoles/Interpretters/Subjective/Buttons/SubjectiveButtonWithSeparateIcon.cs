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
            outcome = _fnResult.GetFromSubject(Subject);
            if (apply)
            {
                _fnEffect(Subject);
            }

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            StylePlus msic = ConsoleStyles.Instance.Styles.Buttons.ButtonJustIcon;
            msic.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            msic.TextTintOnceOff = TextColor.GetFromSubject(Subject);

            StylePlus style = Style.GetFromSubject(Subject);
            style.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            style.TextTintOnceOff = TextColor.GetFromSubject(Subject);

            int left = style.Style.margin.left;
            style.Style.margin.left = 2;

            FadeOutThese(msic, style);

            GUILayout.BeginHorizontal();

            msic.Texture = _texture;
            var outc = msic.LayoutButton("", ToolTipCode, GetOptions());

            InputType implicitconv;

            if (GetDisplayString() != null)
            {
                implicitconv = style.LayoutButton(GetDisplayString(), ToolTipCode, GetHeightOptionsOnly());

                GUILayout.EndHorizontal();

                implicitconv = InputTypeMerge.Merge(outc, implicitconv);
            }
            else
            {
                GUILayout.EndHorizontal();
                implicitconv = outc;
            }

            if (implicitconv != InputType.None)
            {
                if ((implicitconv == InputType.LeftClick) || (fnEffectRightClick == null))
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

            style.Style.margin.left = left;
        }

        public static SubjectiveButtonWithSeparateIcon<I> Quick(I subject, string label, Texture2D texture, ToolTip tip, Action<I> action)
        {
            return new SubjectiveButtonWithSeparateIcon<I>(subject, M.m<I>(label), M.m<I>(tip), null, action, texture);
        }
    }
}
