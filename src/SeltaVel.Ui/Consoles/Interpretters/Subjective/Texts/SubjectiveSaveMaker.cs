/*
 * Save slot button that turns into an inline name field with a Save button when clicked. A static
 * active id, shared by every instance, lets only one slot be edited at a time. The field takes
 * focus on its first draw. The edit closes when focus leaves the field, or when Save is clicked or
 * Return is pressed, both of which call the save action.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts
{
	public class SubjectiveSaveMaker<T> : SubjectiveAbstract<T>
	{
		private static int _nextId;

		/// <summary>
		/// -1 means no slot is being edited.
		/// </summary>
		private static int _activeId = -1;

		private readonly int _id;

		private readonly Action<T, string> _changeText;

		private readonly Action<T> _onSave;

		private bool _retoggleTextBox;

		private IVS<string, T> _displayStringActive;

		private IVS<bool, T> _isFilled;

		public SubjectiveSaveMaker(T subject, IVS<string, T> displayString, IVS<string, T> displayStringActive, Action<T, string> changeText, Action<T> onSave, IVS<bool, T> isFilled, IVS<IToolTip, T> tooltip)
			: base(subject, displayString, tooltip)
		{
			_changeText = changeText;
			_onSave = onSave;
			_isFilled = isFilled;
			_id = _nextId++;
			_displayStringActive = displayStringActive;
		}

		public override string GetKeyString(string key)
		{
			return key;
		}

		protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
		{
			// Typed console input never matches this element.
			return false;
		}

		public override void Draw(SO_BuiltUi styles)
		{
			if (_activeId != _id)
			{
				// Filled slots are drawn with a grey tint.
				if (_isFilled.GetFromSubject(Subject))
				{
					float r = 0.6f;
					styles.Buttons.Button.BackgroundTintOnceOff = new Color(r, r, r, 1f);
					styles.Buttons.Button.TextTintOnceOff = new Color(r, r, r, 1f);
				}
				if (styles.Buttons.Button.LayoutButton(DisplayString.GetFromSubject(Subject), ToolTipCode, GetOptions()) == InputType.LeftClick)
				{
					// Opens only if no other slot is being edited; otherwise the click closes the
					// slot that is.
					if (_activeId == -1)
					{
						_activeId = _id;
						_retoggleTextBox = true;
					}
					else
					{
						_activeId = -1;
					}
				}
			}
			else
			{
				GUIStyle panelStyle = new GUIStyle();
				panelStyle.margin = ConsoleStyles.Instance.CommonMargin;
				panelStyle.padding = ConsoleStyles.Instance.CommonPadding;
				GUILayout.BeginHorizontal(panelStyle, GetOptions());
				GUI.SetNextControlName("Saver" + _id);
				// Each draw pushes the field's text through the change action, and the field is
				// re-read from the subject.
				_changeText(Subject, styles.TextEdit.TextEnter.TextField(_displayStringActive.GetFromSubject(Subject)));
				// The suffix gives the Save button its own tooltip code.
				if (styles.Buttons.Button.LayoutButton("Save", ToolTipCode + "S") == InputType.LeftClick)
				{
					_onSave(Subject);
					_activeId = -1;
				}
				GUILayout.EndHorizontal();
				// Focus is requested once, on the first draw after opening.
				if (_retoggleTextBox)
				{
					GUI.FocusControl("Saver" + _id);
					_retoggleTextBox = false;
				}
				if (GUI.GetNameOfFocusedControl() != "Saver" + _id)
				{
					_activeId = -1;
				}
				if (GuiDisplayer.GetSingleton().EventWrapper.CheckKeyPressInTextBox(KeyCode.Return))
				{
					GUISoundManager.GetSingleton().PlayBeep();
					_onSave(Subject);
					_activeId = -1;
				}
			}
			if (GUI.tooltip == ToolTipCode)
			{
				TipDisplayer.Instance.SetTip(GetToolTip);
			}
		}
	}
}
