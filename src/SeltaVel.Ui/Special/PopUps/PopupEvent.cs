using SeltaVel.Core;
using SeltaVel.Core.Text;
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using System;

namespace SeltaVel.Ui.Special.PopUps
{
	/// <summary>
	/// Shows an EventText as a pop-up: its title becomes the window title, its message goes in a
	/// display, and each header-and-paragraph pair is listed. An Okay button ends in PopEvent.Okay.
	/// </summary>
	public class PopupEvent : AbstractPopup<PopEvent>
	{
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_Event");

		private readonly EventText _text;

		/// <summary>
		/// text.Title is converted with ToString() here, so the window title is the value at
		/// construction time.
		/// </summary>
		public PopupEvent(EventText text)
			: base(text.Title.ToString(), new PopEvent(text))
		{
			_text = text;
		}

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			ScreenSegmentStandard messageSegment = window.Screen.CreateStandardSegment();
			// This display is bound to _focus.Text rather than to the PopEvent, so its lambda
			// reads Message from the EventText on each call.
			messageSegment.AddInterpretter(new SubjectiveDisplay<EventText>(_focus.Text, M.m(new Func<EventText, string>((EventText I) => I.Message.ToString())), M.m<EventText>(new ToolTip(_locFile.Get("Display_Event_Tip", "The main main message of the event is displayed here")))));
			ScreenSegmentStandard paragraphSegment = window.Screen.CreateStandardSegment();
			// Each paragraph adds two displays to the same segment: a bold header, then the body.
			// An event with no paragraphs leaves the segment empty.
			foreach (HeaderAndParagraph paragraph in _focus.Text.Paragraphs)
			{
				paragraphSegment.AddInterpretter(new SubjectiveDisplay<HeaderAndParagraph>(paragraph, M.m(new Func<HeaderAndParagraph, string>((HeaderAndParagraph I) => $"<b>{I.Header}</b>")), M.m(new Func<HeaderAndParagraph, IToolTip>((HeaderAndParagraph I) => new ToolTip(_locFile.Get("Display_Header_Tip", "A heading"))))));
				paragraphSegment.AddInterpretter(new SubjectiveDisplay<HeaderAndParagraph>(paragraph, M.m(new Func<HeaderAndParagraph, string>((HeaderAndParagraph I) => $"{I.Paragraph}")), M.m(new Func<HeaderAndParagraph, IToolTip>((HeaderAndParagraph I) => new ToolTip(_locFile.Get("Display_Paragraph_Tip", "A paragraph"))))));
			}
			window.Screen.CreateSpace(0);
			ScreenSegmentTable screenSegmentTable = window.Screen.CreateTableSegment(1, 1);
			screenSegmentTable.SqueezeTable = false;
			// The button's delegate calls Okay on _focus, so it needs no PopEvent parameter of its
			// own.
			screenSegmentTable.AddInterpretter(Button.Quick(_locFile.Get("Button_Okay", "Okay"), new ToolTip(_locFile.Get("Button_Okay_Tip", "Close this window")), delegate
			{
				_focus.Okay();
			}));
		}
	}
}
