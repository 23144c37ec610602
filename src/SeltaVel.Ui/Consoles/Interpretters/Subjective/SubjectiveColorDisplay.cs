/*
 * Shows a subject's colour as a swatch that cannot be clicked and that carries the display text.
 * On each draw it re-tints the shared ColorDisplayer style with the colour and with its
 * ContrastColor. No keys reach the base, so it never answers typed input.
 */
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;


namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public class SubjectiveColorDisplay<T> : SubjectiveAbstract<T>
    {
        private readonly IVS<Color, T> _fnGetColor;
        private readonly StylePlus _style;

        /// <summary>
        /// No keys are passed, so the base key list is empty and Interprettable is false.
        /// </summary>
        public SubjectiveColorDisplay(T subject, IVS<string, T> displayString, IVS<IToolTip, T> toolTip,IVS<Color, T> colorGetter) : base(subject, displayString, toolTip)
        {
            _fnGetColor = colorGetter;
            _style = ConsoleStyles.Instance.Styles.Display.ColorDisplayer;
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            var text = GetDisplayString();
            var col = _fnGetColor.GetFromSubject(Subject);
            _style.BackgroundTintOnceOff = col;
            _style.TextTintOnceOff = col.ContrastColor();
            // GetOptions adds the width and height limits set through the Prescribed properties.
            _style.Layout(text, ToolTipCode, GetOptions());
            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }
    }
}
