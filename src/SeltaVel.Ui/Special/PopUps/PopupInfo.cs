/*
 * Shows an informational message with a single Continue button that calls PopInfo.Continue. An
 * optional Action can be stored on the PopInfo through the second constructor.
 */
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using System;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupInfo : AbstractPopup<PopInfo>
	{
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_Info");

		/// <summary>
		/// No callback is supplied, so the PopInfo is created with a null action.
		/// </summary>
		public PopupInfo(string title, string question)
			: base(title, new PopInfo(question, null))
		{
		}

		public PopupInfo(string title, string question, Action action)
			: base(title, new PopInfo(question, action))
		{
		}

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			// The question argument reaches the screen as PopInfo.Info, read through a lambda and
			// wrapped from the upper-left corner.
			window.Screen.CreateStandardSegment().AddInterpretter(new SubjectiveDisplay<PopInfo>(_focus, M.m(new Func<PopInfo, string>((PopInfo I) => I.Info)), M.m(new Func<PopInfo, IToolTip>((PopInfo I) => new ToolTip(_locFile.Get("Display_Popup_Tip", "The message reads...")))))
			{
				WrapText = true,
				Justify = TextAnchor.UpperLeft
			});
			window.Screen.CreateSpace(0);
			// A 1 by 1 table holds the single Continue button.
			ScreenSegmentTable screenSegmentTable = window.Screen.CreateTableSegment(1, 1);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.AddInterpretter(new SubjectiveButton<PopInfo>(_focus, M.m<PopInfo>(_locFile.Get("Button_Continue", "Continue")), M.m<PopInfo>(new ToolTip(_locFile.Get("Button_Continue_Tip", "Close the pop up"))), null, delegate(PopInfo I)
			{
				I.Continue();
			}));
		}
	}
}
