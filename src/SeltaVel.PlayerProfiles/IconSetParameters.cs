using System;
using SeltaVel.Core.Types;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The colours and maker choices the icon set of the console UI is generated from (a dark blue theme by default).</summary>
	public class IconSetParameters
	{
		public Rgba WindowBackground = new Rgba(22, 32, 48, 235);

		public Rgba WindowHeaderFooter = new Rgba(32, 48, 70, 255);

		public Rgba WindowLineColor = new Rgba(88, 128, 168, 255);

		public Rgba BorderColor = new Rgba(168, 200, 228, 255);

		public Rgba FillColor = new Rgba(28, 44, 66, 220);

		public Rgba InteractColor = new Rgba(44, 84, 128, 230);

		public Rgba SecondaryColor = new Rgba(0, 168, 220, 255);

		public Rgba HudBorderColor = new Rgba(150, 196, 228, 255);

		public Rgba HudSecondary = new Rgba(0, 136, 188, 230);

		public Rgba SegmentBright = new Rgba(60, 84, 116, 120);

		public Rgba SegmentDark = new Rgba(10, 16, 26, 150);

		public Rgba White = new Rgba(255, 255, 255, 255);

		public Rgba WhiteWash = new Rgba(220, 230, 242, 200);

		public Rgba Black = new Rgba(0, 0, 0, 230);

		public Rgba Transparent = new Rgba(0, 0, 0, 0);

		public ImChoice Button = new ImChoice("Button style", "The design of the standard button", "9acbe776-5df2-4fd8-9c8c-b9eb45d21a87");

		public ImChoice Sliders_BarContents = new ImChoice("Slider bar style", "The design of the bar that fills as a slider's value grows", "e8eec10e-b8db-4fea-a148-1ad581856282");

		public ImChoice Sliders_NubSlide = new ImChoice("Slider track style", "The design of the track a slider's knob moves along", "5b67c002-66b7-5e66-82e1-054706ef1bcb");

		public ImChoice Sliders_Nub = new ImChoice("Slider knob style", "The design of the knob that is pulled along a slider", "445f13fa-9dc8-4dc6-a830-9d0020f9ec88");
	}

	/// <summary>A choice of icon maker for one kind of icon: the default one and the player's pick.</summary>
	public class ImChoice
	{
		public string ChoiceName { get; set; } = "";

		public string ChoiceDescription { get; set; } = "";

		public Guid DefaultChoice { get; set; }

		/// <summary>The maker the player picked; Guid.Empty means the default.</summary>
		public Guid CurrentChoice { get; set; }

		public ImChoice()
		{
		}

		public ImChoice(string choiceName, string choiceDescription, string defaultChoice)
		{
			ChoiceName = choiceName;
			ChoiceDescription = choiceDescription;
			DefaultChoice = new Guid(defaultChoice);
			CurrentChoice = DefaultChoice;
		}

		public Guid GetCurrentChoice()
		{
			return CurrentChoice == Guid.Empty ? DefaultChoice : CurrentChoice;
		}
	}
}
