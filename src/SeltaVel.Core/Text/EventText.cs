using System.Collections.Generic;

namespace SeltaVel.Core.Text
{
	/// <summary>A game event's text: a title, the main message and headed paragraphs.</summary>
	public class EventText
	{
		public string Title;
		public string Message;
		public List<HeaderAndParagraph> Paragraphs = new List<HeaderAndParagraph>();
	}

	public class HeaderAndParagraph
	{
		public string Header;
		public string Paragraph;
	}
}
