/*
 * Builds an error pop-up around a PopError, with a bold message, optional exception and
 * stack-trace sections, and an Acknowledge button. Either the button or the Return key ends in
 * PopError.Acknowledge, and the key path also plays a beep. The optional Action is stored on the
 * PopError before it reaches the base constructor.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using System;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupError : AbstractPopup<PopError>
	{
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_Error");

		public PopupError(string title, string errorMessage, string stackTrace, Exception exception)
			: base(title, new PopError(errorMessage, stackTrace, exception))
		{
		}

		/// <summary>
		/// Same as the other constructor, but the object initialiser sets Action on the PopError
		/// before the base constructor receives it.
		/// </summary>
		public PopupError(string title, string errorMessage, string stackTrace, Exception exception, Action action)
			: base(title, new PopError(errorMessage, stackTrace, exception)
			{
				Action = action
			})
		{
		}

		public override void OnGui()
		{
			// The base GUI pass runs first; the Return-key check then runs in the same OnGui call.
			base.OnGui();
			// Only a key-down press counts, so holding Return does not acknowledge on every frame.
			if (GuiDisplayer.GetSingleton().EventWrapper.CheckKeyPress(KeyCode.Return, KeyPressType.Down))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				_focus.Acknowledge();
			}
		}

		protected override int Height => 600;

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			ScreenSegmentStandard messageSegment = window.Screen.CreateStandardSegment();
			messageSegment.SpaceAbove = 30f;
			messageSegment.SpaceBelow = 30f;
			// The message text comes from a lambda over the PopError, so each read takes
			// ErrorMessage from _focus and wraps it in bold tags.
			messageSegment.AddInterpretter(new SubjectiveDisplay<PopError>(_focus, M.m(delegate(PopError I)
			{
				return "<b>" + I.ErrorMessage + "</b>";
			}), M.m<PopError>(new ToolTip(_locFile.Get("Display_ErrorMessage_Tip", "The error message"))))
			{
				WrapText = true,
				Justify = TextAnchor.UpperLeft
			});
			// A section is built only when the PopError has an exception, so a message-only error
			// shows just the message and the button.
			if (_focus.HasException)
			{
				ScreenSegmentStandard exceptionSegment = window.Screen.CreateStandardSegment();
				exceptionSegment.SpaceAbove = 30f;
				exceptionSegment.SpaceBelow = 30f;
				exceptionSegment.AddInterpretter(new StringDisplay(M.m("Exception details:"), null)
				{
					WrapText = true,
					Justify = TextAnchor.UpperLeft
				});
				// The exception text is turned into a string once, when the window content is
				// built, unlike the message lambda above.
				exceptionSegment.AddInterpretter(new StringDisplay(M.m(_focus.Exception.ToString()), null)
				{
					WrapText = true,
					Justify = TextAnchor.UpperLeft
				});
			}
			// Built only when a stack trace is present, so this section is independent of the
			// exception section.
			if (_focus.HasStackTrace)
			{
				ScreenSegmentStandard stackTraceSegment = window.Screen.CreateStandardSegment();
				stackTraceSegment.SpaceAbove = 30f;
				stackTraceSegment.SpaceBelow = 30f;
				stackTraceSegment.AddInterpretter(new StringDisplay(M.m(_locFile.Get("Display_StackTraceDetails", "Stack trace details:")), null)
				{
					WrapText = true,
					Justify = TextAnchor.UpperLeft
				});
				// As with the exception text, StackTrace is read once here and passed as a fixed
				// string.
				stackTraceSegment.AddInterpretter(new StringDisplay(M.m(_focus.StackTrace), null)
				{
					WrapText = true,
					Justify = TextAnchor.UpperLeft
				});
			}
			window.Screen.CreateSpace(0);
			// A 1 by 1 table holds the single Acknowledge button.
			ScreenSegmentTable screenSegmentTable = window.Screen.CreateTableSegment(1, 1);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.AddInterpretter(new SubjectiveButton<PopError>(_focus, M.m<PopError>(_locFile.Get("Button_Acknowledge", "Acknowledge")), M.m<PopError>(new ToolTip(_locFile.Get("Button_Acknowledge_Tip", "Close this window"))), null, delegate(PopError I)
			{
				I.Acknowledge();
			}));
		}
	}
}
