/*
 * Asks for a line of text: it shows a question, an input field and Accept and Cancel buttons over
 * a PopText. Each edit is cleaned, cut to a length limit and stored in PopText.EditString. The
 * Return key accepts, just as the Accept button does.
 */
using SeltaVel.Core.Help;
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using System;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupTextInput : AbstractPopup<PopText>
	{
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_TextInput");

		/// <summary>
		/// Read inside the edit callback, so a change made after construction applies to later
		/// edits.
		/// </summary>
		public int CharacterCount = 256;

		/// <summary>
		/// Optional filter applied to each edit before the length limit; null means no cleaning.
		/// </summary>
		public Func<string, string> CleanAction = null;

		public PopupTextInput(string title, string questionText, string initialText, string lhsText, Action<string, bool> stringAction)
			: base(title, new PopText(questionText, initialText, lhsText, stringAction))
		{
		}

		public override bool PopUpUpdate()
		{
			// If the base class reports that it handled this update, the Return check is skipped
			// and true is passed on.
			if (base.PopUpUpdate())
			{
				return true;
			}
			// This reads Unity's Input directly, unlike the event wrapper used by the error
			// pop-up. It returns true once Accept has run.
			if (Input.GetKeyDown(KeyCode.Return))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				_focus.Accept();
				return true;
			}
			return false;
		}

		public override bool DisplayCloseButton => true;

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			window.Screen.CreateStandardSegment().AddInterpretter(new SubjectiveDisplay<PopText>(_focus, M.m(new Func<PopText, string>((PopText I) => I.QuestionText)), null));
			ScreenSegmentStandard screenSegmentStandard = window.Screen.CreateStandardSegment();
			TextInput<PopText> textInput = screenSegmentStandard.AddInterpretter(TextInput<PopText>.Quick(_focus, M.m(new Func<PopText, string>((PopText I) => I.EditString)), _focus.LeftHandSideText, new ToolTip(_locFile.Get("Input_Text_Tip", "Change the text here")), delegate(PopText I, string s)
			{
				// Cleaning comes before shortening, so the CharacterCount limit applies to the
				// cleaned text.
				if (CleanAction != null)
				{
					s = CleanAction(s);
				}
				s = s.ShortenString(CharacterCount);
				// The beep plays only when the stored value actually changes; for example, typing
				// past the limit and being cut back to the same text stays silent.
				if (I.EditString != s)
				{
					GUISoundManager.GetSingleton().PlayBeep();
				}
				I.EditString = s;
			}));
			// The input takes keyboard focus under the name "Editzor" as soon as the window is
			// built.
			textInput.FocusUs("Editzor");
			window.Screen.CreateSpace(0);
			// A 2 by 1 table puts Accept and Cancel side by side.
			ScreenSegmentTable screenSegmentTable = window.Screen.CreateTableSegment(2, 1);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.AddInterpretter(new SubjectiveButton<PopText>(_focus, M.m<PopText>(_locFile.Get("Button_Accept", "Accept")), M.m<PopText>(new ToolTip(_locFile.Get("Button_Accept_Tip", "Apply the new text"))), null, delegate(PopText I)
			{
				I.Accept();
			}));
			screenSegmentTable.AddInterpretter(new SubjectiveButton<PopText>(_focus, M.m<PopText>(_locFile.Get("Button_Cancel", "Cancel")), M.m<PopText>(new ToolTip(_locFile.Get("Button_Cancel_Tip", "Cancel the text change and close the window."))), null, delegate(PopText I)
			{
				I.Cancel();
			}));
		}
	}
}
