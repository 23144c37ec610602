/*
 * Shows a piece of text in the console's display-text style, optionally with a tooltip. Typed
 * input that matches its keys is accepted with an empty outcome and no effect. Each draw writes
 * wrap, justify and colour settings onto the style, lays out the text, and publishes the tooltip
 * when the text is hovered.
 */
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public class StringDisplay : NoSubjectAbstract
    {
        public StylePlus Style;

        public StringDisplay(IV<string> displayString, IV<Core.IToolTip> tooltip) : base(displayString, tooltip)
        {
            // Style is taken from the ConsoleStyles singleton at construction.
            Style = ConsoleStyles.Instance.Styles.Display.DisplayText;
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
        {
            outcome = "";

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // These settings are written on every draw, just before Layout, so the current values
            // are the ones used for this text.
            Style.WrapOnceOff = WrapText;
            Style.JustifyOnceOff = Justify;
            
            Style.BackgroundTintOnceOff = Color.Get();
            Style.TextTintOnceOff = TextColor.Get();

            Style.Layout(GetDisplayString(), ToolTipCode, GetOptions());

            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }


        public static StringDisplay Quick(string text, string tooltip)
        {
            // A null tooltip goes to the one-argument overload, so no ToolTip is built around null
            // text.
            if (tooltip == null)
                return Quick(text);
            
            return new StringDisplay(M.m(text), M.m(new ToolTip(tooltip, 200)));
        }
        
        public static StringDisplay Quick(string text)
        {
            // Passes a null tooltip getter, which makes GetToolTip return null.
            return new StringDisplay(M.m(text), null);
        }
    }
}
