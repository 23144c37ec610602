/*
 * A console element that can be used only by typing: it draws nothing and its display string is
 * empty. When input matches one of its keys, it reports the result text and runs the effect only
 * if apply is true.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public class Hidden : NoSubjectAbstract
    {
        private readonly Action _fnEffect;
        private readonly IV<string> _fnResult;

        public Hidden(IV<string> fnResult, Action fnEffect, IV<Core.IToolTip> tip, params string[] keys) : base(
            M.m(""), tip, keys)
        {
            _fnEffect = fnEffect;
            _fnResult = fnResult;
        }

        public override string GetKeyString(string key)
        {
            return key;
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

        /// <summary>
        /// Lays out nothing, so the element takes no space on screen.
        /// </summary>
        public override void Draw(SO_BuiltUi styles)
        {
        }
    }
}
