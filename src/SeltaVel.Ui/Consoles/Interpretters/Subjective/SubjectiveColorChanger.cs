/*
 * Shows a subject's colour as a button tinted with that colour. The user can change it through a
 * colour-picker popup opened by a click, or by typing the key followed by three numbers. The
 * colour is read through the colour getter and written through the setter callback, both given the
 * current Subject. The shared ColorDisplayer style is re-tinted on each draw.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Tips;

using UnityEngine;
namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public class SubjectiveColorChanger<T> : SubjectiveAbstract<T>
    {
        /// <summary>
        /// This is a static field on a generic type, so the file lookup runs once for each closed
        /// type, such as SubjectiveColorChanger&lt;int&gt;.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("UI_Consoles_ColorChanger");


        private readonly Action<T, Color> _fnSetColor;

		private readonly IVS<Color, T> _fnGetColor;

		private readonly StylePlus _style;

        public IVS<bool, T> OpenPickerOnClick { get; set; }

        public bool UseIntermediateUpdate = false;

		public SubjectiveColorChanger(T subject, IVS<string, T> displayString, IVS<IToolTip, T> toolTip, IVS<Color, T> colorGetter, Action<T, Color> setColor, params string[] keys) : base(subject, displayString, toolTip, keys)
		{
			_fnGetColor = colorGetter;
			_fnSetColor = setColor;
			_style = ConsoleStyles.Instance.Styles.Display.ColorDisplayer;
            OpenPickerOnClick = M.m<T>(true);
		}

		public override string GetKeyString(string key)
		{
            // With the fallback format, key "bg" gives "bg<size=10> r g b</size>".
            return _locFile.Format("Return_RGB", "{0}<size=10> r g b</size>", key);
        }

		public override void Draw(SO_BuiltUi styles)
		{
			string text = GetDisplayString();
			Color col = _fnGetColor.GetFromSubject(Subject);
			_style.BackgroundTintOnceOff = col;
			_style.TextTintOnceOff = col.ContrastColor();
			InputType inputType = _style.LayoutButton(text, ToolTipCode, GetOptions());
			// Any kind of press opens the picker, unless OpenPickerOnClick returns false for this
			// subject.
			if (inputType != InputType.None && OpenPickerOnClick.GetFromSubject(Subject))
			{
                // With UseIntermediateUpdate, the setter is also passed to PopupColor as a second
                // callback; otherwise it is passed only once.
                if (UseIntermediateUpdate)
                {
                    GuiPopUp.Instance.Add(new PopupColor(_locFile.Get("Popup_ColorPicker", "Color picker for {txt}", true).Replace("{txt}", text),
                        col, c => _fnSetColor(Subject, c), c => _fnSetColor(Subject, c))
                        {DarkenBackground = false});
                }
                else
                {
                    GuiPopUp.Instance.Add(new PopupColor(_locFile.Get("Popup_ColorPicker", "Color picker for {txt}", true).Replace("{txt}", text),
                        col, c => _fnSetColor(Subject, c))
                        {DarkenBackground = false});
                }
			}
			if (GUI.tooltip == ToolTipCode)
			{
				TipDisplayer.Instance.SetTip(GetToolTip);
			}
		}

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            if (wordsInInputExcludingKey.Count == 3)
            {
                // float.TryParse uses the current culture, and the values are not clamped. For
                // example, "bg 1 0.5 0" sets Color(1, 0.5, 0) with alpha 1. A word count other
                // than three, or any word that does not parse, returns false and leaves outcome
                // unchanged.
                if (float.TryParse(wordsInInputExcludingKey[0], out float red) && float.TryParse(wordsInInputExcludingKey[1], out float green) && float.TryParse(wordsInInputExcludingKey[2], out float blue))
                {
                    if (apply) {
						_fnSetColor(Subject, new Color(red, green, blue));
                    }
                    // outcome is filled whether or not apply is set, so a call that does not apply
                    // can still preview the change.
                    outcome = _locFile.Format("String_ChangeColor", "Change color to red = {0}, green = {1}, blue = {2}, alpha = 1",red,green,blue);
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
