/*
 * Base for console elements that have no subject. It holds the display text getter, the tooltip
 * getter, background and text colour getters that both start as white, and an optional mouse-over
 * action that subclasses can call when they are hovered.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public abstract class NoSubjectAbstract : InterpretterAbstract
    {
        public IV<UnityEngine.Color> Color;
        
        public IV<UnityEngine.Color> TextColor;
        
        public IV<string> DisplayString { get; set; }
        
        private IV<IToolTip> ToolTipGetter { get; set; }
        
        public Action MouseOverFunction;

        protected NoSubjectAbstract(IV<string> display, IV<IToolTip> tip, params string[] keys) : base(keys)
        {
            DisplayString = display;
            ToolTipGetter = tip;
            Color = M.m(UnityEngine.Color.white);
            TextColor = M.m(UnityEngine.Color.white);
        }
        
        protected override string FormDisplayString()
        {
            // A null display getter yields a null display string instead of throwing.
            if (DisplayString == null)
            {
                return null;
            }

            return DisplayString.Get();
        }

        /// <summary>
        /// A null tooltip getter yields a null tip; StringDisplay.Quick(text) relies on this.
        /// </summary>
        public override IToolTip GetToolTip => ToolTipGetter?.Get();
    }
}
