/*
 * Numeric text box bound to a subject: it shows the subject's current value, formatted according
 * to the increment. On Return, or when focus leaves, it parses the typed text, clamps it when both
 * Min and Max are set, and passes it to the effect. While unfocused it re-reads the value on each
 * call, so changes made elsewhere show up.
 */
using SeltaVel.Core.Help;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.StringGarbage;
using SeltaVel.Core.UiSounds;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
	public class ATextBox<I>
	{
		private static readonly StringComposerMultiple<string> Composer = new StringComposerMultiple<string>();

		public bool ForceRounding = true;

		private readonly IVS<float, I> _fnCurrentValue;

		private readonly System.Action<I, float> _fnEffect;

		private readonly string _boxIdString;

		private readonly IVS<float, I> _increment;

		public IVS<float, I> Min;

		public IVS<float, I> Max;

		private string _myText;

		private bool _isFocused;

		public ATextBox(IVS<float, I> fnCurrentValue, IVS<float, I> increment, System.Action<I, float> fnEffect, I Subject, int boxId = 0)
		{
			_fnCurrentValue = fnCurrentValue;
			_increment = increment;
			_fnEffect = fnEffect;
			// Combined with the tooltip code to form the control name, so boxes that share a
			// tooltip need different box ids to keep separate focus.
			_boxIdString = "sliderText" + boxId + " ";
			_myText = GetCurrentValueAsString(Subject);
		}

		public void TextBox(SO_BuiltUi styles, string toolTipCode, I subject, Color backgroundColor, Color textColor)
		{
			styles.Sliders.TextInput.BackgroundTintOnceOff = backgroundColor;
			styles.Sliders.TextInput.TextTintOnceOff = textColor;
			string controlName = Composer.Make(_boxIdString, toolTipCode);
			// Return is checked against this control's name before the field is drawn.
			bool returnPressed = GuiDisplayer.GetSingleton().EventWrapper.CheckKeyPressInTextBox(new KeyDef(KeyCode.Return, KeyMod.None), controlName);
			GUI.SetNextControlName(controlName);
			_myText = styles.Sliders.TextInput.TextField(_myText, GUILayout.MaxWidth(100f), GUILayout.MinWidth(60f));
			if (controlName == GUI.GetNameOfFocusedControl())
			{
				_isFocused = true;
				if (returnPressed)
				{
					ApplyText(subject);
				}
			}
			else
			{
				// Focus has just left the box, so the edit is committed once.
				if (_isFocused)
				{
					ApplyText(subject);
				}
				else
				{
					_myText = GetCurrentValueAsString(subject);
				}
				_isFocused = false;
			}
			// An invisible label over the field's rect carries the tooltip code.
			GUI.Label(GUILayoutUtility.GetLastRect(), new GUIContent("", toolTipCode), GUIStyle.none);
		}

		private void ApplyText(I subject)
		{
			Strings.StringToNumConversion stringToNumConversion = Strings.StringToNumber(_myText, false);
			if (stringToNumConversion.Success)
			{
				GUISoundManager.GetSingleton().PlayBeep();
				// Clamping happens only when both bounds are set; if either is null, the parsed
				// number is used without clamping.
				if (Min != null && Max != null)
				{
					_fnEffect?.Invoke(subject, stringToNumConversion.ClampAndReturn(Min.GetFromSubject(subject), Max.GetFromSubject(subject)));
				}
				else
				{
					_fnEffect?.Invoke(subject, stringToNumConversion.ReturnIfSuccess());
				}
				_myText = GetCurrentValueAsString(subject);
				return;
			}
			// A failed parse plays the failure sound and restores the current value's text,
			// discarding the input.
			GUISoundManager.GetSingleton().PlayFailure();
			_myText = GetCurrentValueAsString(subject);
		}

		public void UpdateText(I subject)
		{
			_myText = GetCurrentValueAsString(subject);
		}

		private string GetCurrentValueAsString(I subject)
		{
			if (ForceRounding)
			{
				// Thresholds sit just below each power of ten: an increment of 0.05 fails 0.099
				// but passes 0.0099, so 3.14159 shows as 3.14.
				float increment = _increment.GetFromSubject(subject);
				if (increment > 0.99f)
				{
					return _fnCurrentValue.GetFromSubject(subject).ToString("F0");
				}
				if (increment > 0.099f)
				{
					return _fnCurrentValue.GetFromSubject(subject).ToString("0.#");
				}
				if (increment > 0.0099f)
				{
					return _fnCurrentValue.GetFromSubject(subject).ToString("0.##");
				}
				if (increment > 0.00099f)
				{
					return _fnCurrentValue.GetFromSubject(subject).ToString("0.###");
				}
				if (increment > 0.000099f)
				{
					return _fnCurrentValue.GetFromSubject(subject).ToString("0.####");
				}
				return _fnCurrentValue.GetFromSubject(subject).ToString();
			}
			return _fnCurrentValue.GetFromSubject(subject).ToString();
		}
	}
}
