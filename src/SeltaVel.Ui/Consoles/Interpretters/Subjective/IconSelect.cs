/*
 * Shows one UI element as an icon made from its own textures and applies it through the supplied
 * callback, either on a click or when its key is typed. A predicate decides whether the icon is
 * the current selection. A selected icon is drawn as a red-tinted label that cannot be clicked,
 * and any other icon as a button. Hovering shows the tooltip and also runs MouseOverFunction.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Consoles.Interfaces;
using SeltaVel.Ui.Tips;
using UnityEngine;


namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public class IconSelect : SubjectiveAbstract<IUiElement>
    {
        private Action<IUiElement> _fnApply;
        private Func<IUiElement, bool> _fnIsSelected;

        private GUIStyle _iconGuiStyle;



        public IconSelect(IUiElement subject, Action<IUiElement> fnApply, Func<IUiElement, bool> fnIsSelected, IVS<string, IUiElement> displayString, IVS<IToolTip, IUiElement> tooltip, params string[] keys) : base(subject, displayString, tooltip, keys)
        {
            _fnApply = fnApply;
            _fnIsSelected = fnIsSelected;
            
            // The textures are read once, from the subject passed in, so a later change to
            // SubjectGetter does not change the icon; width and height are both set to
            // HudKeyDimension.
            _iconGuiStyle = new GUIStyle();
            _iconGuiStyle.normal.background = subject.Texture;
            _iconGuiStyle.hover.background = subject.TextureMouseOver;
            _iconGuiStyle.fixedHeight = ConsoleStyles.Instance.Styles.HudKeyDimension;
            _iconGuiStyle.fixedWidth = ConsoleStyles.Instance.Styles.HudKeyDimension;
        }



        public override string GetKeyString(string key)
        {
            return key;
        }



        /// <summary>
        /// Words after the key are ignored, and a matching key always counts as handled, with the
        /// callback run only when apply is set.
        /// </summary>
        protected override bool ProcessInputOnceKeyFound(System.Collections.Generic.List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            if (apply)
            {
                _fnApply(Subject);
            }

            return true;
        }


        public override void Draw(SO_BuiltUi styles)
        {
            if (_fnIsSelected(Subject))
            {
                UnityEngine.GUI.color = UnityEngine.Color.red;
                GUILayout.Label(new GUIContent(GetDisplayString(), ToolTipCode), _iconGuiStyle);
                // GUI.color is global for the IMGUI pass, so it is set back to white here or the
                // controls drawn after this one would also be tinted red.
                UnityEngine.GUI.color = UnityEngine.Color.white;
            }
            else
            {
                if (GUILayout.Button(new GUIContent(GetDisplayString(), ToolTipCode), _iconGuiStyle))
                {
                    GUISoundManager.GetSingleton().PlayBeep();
                    _fnApply(Subject);
                }
            }
       
            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
                if (MouseOverFunction != null)
                {
                    MouseOverFunction(Subject);
                }
            }
        }
    }
}
