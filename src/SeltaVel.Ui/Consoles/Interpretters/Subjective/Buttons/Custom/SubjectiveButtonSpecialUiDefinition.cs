/*
 * A subject-bound button drawn through a UiDef fetched for the subject on each draw, not through a
 * text style. Typed key input reports the result for the subject and runs the effect when apply is
 * true. When drawn, a left click runs the effect and a right click runs the optional right-click
 * action. Before the UiDef displays, the selection override and any prescribed width or height are
 * pushed into it, so these values must be set on the element rather than on the UiDef.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons.Custom
{
    public class SubjectiveButtonSpecialUiDefinition<I> : SubjectiveAbstract<I>
    {
        private readonly IVS<UiDef, I> _uiDefinition;
        private readonly Action<I> _fnEffect = null;
        private readonly IVS<string, I> _fnResult = null;

        public Action<I> fnEffectRightClick = null;

        /// <summary>
        /// When set, this decides the UiDef's selected state on every draw. When null, the UiDef
        /// keeps its own selected state.
        /// </summary>
        public IVS<bool, I> fnIsSelectedOverride = null;

        public SubjectiveButtonSpecialUiDefinition(I subject, IVS<Core.IToolTip, I> tooltip, IVS<string, I> fnResult,
            Action<I> fnEffect, IVS<UiDef, I> uiDefinition, params string[] keys) : base(subject, M.m<I>(""), tooltip,
            keys)
        {
            _fnEffect = fnEffect;
            _fnResult = fnResult;

            _uiDefinition = uiDefinition;

            // Colour starts as white and is applied to GUI.backgroundColor at the start of Draw.
            Color = M.m<I>(UnityEngine.Color.white);
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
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
            GUI.backgroundColor = Color.GetFromSubject(Subject);

            var ui = _uiDefinition.GetFromSubject(Subject);

            if (fnIsSelectedOverride != null) ui.SetSelected(fnIsSelectedOverride.GetFromSubject(Subject));

            if (PrescribedHeight != null)
            {
                // The int cast truncates fractional pixels, so 40.7 becomes 40.
                ui.HeightOverride = (int)PrescribedHeight.Pixels;
            }

            if (PrescribedWidth != null)
            {
                ui.WidthOverride = (int)PrescribedWidth.Pixels;
            }

            var inputType = ui.DisplayButton(GetToolTip);

            // Input types other than left and right click are ignored.
            if (inputType == InputType.LeftClick)
            {
                _fnEffect(Subject);
            }
            else if (inputType == InputType.RightClick)
            {
                fnEffectRightClick?.Invoke(Subject);
            }
        }
    }
}
