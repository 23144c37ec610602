/*
 * Draws a subject's display text as a plain label. Its style, text colour, background colour,
 * wrapping and justification are all set as once-off values just before layout. It takes no keys.
 * The Quick factories build one from a text getter, with or without a plain tooltip string.
 */
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;


namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public class SubjectiveDisplay<I> : SubjectiveAbstract<I>
    {
        public SubjectiveDisplay(I subject, IVS<string, I> displayString, IVS<IToolTip, I> tooltip) : base(subject, displayString, tooltip)
        {
            // Style defaults to the console's DisplayText style; callers can replace the getter
            // afterwards.
            Style = M.m<I>(ConsoleStyles.Instance.Styles.Display.DisplayText);
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            outcome = "";
            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            var stylePlus = Style.GetFromSubject(Subject);
            stylePlus.TextTintOnceOff = TextColor.GetFromSubject(Subject);
            stylePlus.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
            // WrapText and Justify are nullable and are passed on as set, including null.
            stylePlus.WrapOnceOff = WrapText;
            stylePlus.JustifyOnceOff = Justify;
            stylePlus.Layout(GetDisplayString(), ToolTipCode, GetOptions());
            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }

        public static SubjectiveDisplay<I> Quick(I subject, IVS<string, I> text, string tooltip)
        {
            // A null string gives a display with no tooltip, so GetToolTip returns null.
            if (tooltip != null)
            {
                return new SubjectiveDisplay<I>(subject, text, M.m<I>(new ToolTip(tooltip, 200f)));
            }
        
            return new SubjectiveDisplay<I>(subject, text, null);
        }

        public static SubjectiveDisplay<I> Quick(I subject, IVS<string, I> text)
        {
            return new SubjectiveDisplay<I>(subject, text, null);
        }
    }
}
