/*
 * A special subject button whose style is produced through M.mEvalOnce from a HardCopy of the
 * Styler's square button style with the TexChange.OrderButton change applied. Behaviour is
 * otherwise that of SubjectiveButtonSpecial.
 */
using System;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Consoles.Styles.Modifiers;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons.Custom
{
    public class SubjectiveButtonSpecialOrder<I> : SubjectiveButtonSpecial<I>
    {
        public SubjectiveButtonSpecialOrder(I subject , IVS<Core.IToolTip, I> tooltip,  IVS<string, I> fnResult, Action<I> fnEffect, params string[] keys) : base(subject, tooltip, fnResult, fnEffect, keys) {
            Style = M.mEvalOnce<I>(item => ConsoleStyles.Instance.Styler.Buttons.SquareButton.HardCopy(TexChange.OrderButton()));
        }
    }
}
