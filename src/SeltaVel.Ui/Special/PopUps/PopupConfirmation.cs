/*
 * Builds a confirmation popup: a wrapped question read from the PopConfirmation focus, a space,
 * then a table holding two buttons. Accept and Reject call the matching PopConfirmation methods,
 * and boolAction is handed to PopConfirmation, so what each button reports is decided there.
 */
using System;
using System.Runtime.CompilerServices;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupConfirmation : AbstractPopup<PopConfirmation>
	{
		/// <summary>
		/// The default labels "Yes" and "No" are literal strings and are not looked up in the
		/// localisation file; only the tooltips are.
		/// </summary>
		public PopupConfirmation(string title, string question, Action<bool> boolAction, string accept = "Yes", string reject = "No")
			: base(title, new PopConfirmation(question, boolAction))
		{
			AcceptButtonString = accept;
			RejectButtonString = reject;
		}

		public string AcceptButtonString { get; private set; }

		public string RejectButtonString { get; private set; }

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			// Text wraps and is anchored to the upper left, so a long question flows onto several
			// lines.
			ScreenSegmentStandard questionSegment = window.Screen.CreateStandardSegment(InsertPosition.OnCursor);
			questionSegment.AddInterpretter<SubjectiveDisplay<PopConfirmation>>(new SubjectiveDisplay<PopConfirmation>(_focus, M.m<PopConfirmation>((PopConfirmation I) => I.QuestionText), null)
			{
				WrapText = true,
				Justify = TextAnchor.UpperLeft
			});
			window.Screen.CreateSpace();
			ScreenSegmentTable buttons = window.Screen.CreateTableSegment(2, 1);
			buttons.SqueezeTable = false;
			// Button labels come from the strings given to the constructor; the fourth argument is
			// null here, unlike the colour popup's buttons.
			buttons.AddInterpretter<SubjectiveButton<PopConfirmation>>(new SubjectiveButton<PopConfirmation>(_focus, M.m<PopConfirmation>(AcceptButtonString), M.m<PopConfirmation>(new ToolTip(_locFile.Get("Button_Accept", "Accept", true))), null, delegate(PopConfirmation I)
			{
				I.Accept();
			}, Array.Empty<string>()));
			buttons.AddInterpretter<SubjectiveButton<PopConfirmation>>(new SubjectiveButton<PopConfirmation>(_focus, M.m<PopConfirmation>(RejectButtonString), M.m<PopConfirmation>(new ToolTip(_locFile.Get("Button_Reject", "Reject", true))), null, delegate(PopConfirmation I)
			{
				I.Reject();
			}, Array.Empty<string>()));
		}

		/// <summary>
		/// Tooltip texts are looked up here by key, falling back to the given English.
		/// </summary>
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_Confirmation");
	}
}
