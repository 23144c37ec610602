using System;
using System.Reflection;
using SeltaVel.Core.Enumerations;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's user interface options: icon colours, size overrides, background imagery and highlighting.</summary>
	public class MUi : ProfileModule
	{
		protected override ModuleTypeSpecific GetModuleTypeSpecific()
		{
			return ModuleTypeSpecific.UI;
		}

		public AutoConfigureOptions AutoConfigureType = AutoConfigureOptions.Off;

		public UiBackgroundMode BackgroundModes = UiBackgroundMode.BothWithFade;

		public HighlightOption ConnectedHighlights = HighlightOption.BuildMode;

		public HighlightOption SelectedHighlights = HighlightOption.Always;

		public HighlightOption WarningHighlights = HighlightOption.BuildMode;

		public SortMethod TreeViewSortMethod = SortMethod.Alphabetical;

		public IconSetParameters IconParameters = new IconSetParameters();

		public UiOverrides UiOverrides = new UiOverrides();

		/// <summary>Puts the icon colours and choices and the size overrides back to their defaults, in the icon parameters and choices the style editor holds.</summary>
		public void ResetIconsAndOverrides()
		{
			var defaults = new IconSetParameters();
			foreach (FieldInfo field in typeof(IconSetParameters).GetFields())
			{
				if (field.GetValue(IconParameters) is ImChoice choice)
				{
					choice.CurrentChoice = ((ImChoice)field.GetValue(defaults)).CurrentChoice;
				}
				else
				{
					field.SetValue(IconParameters, field.GetValue(defaults));
				}
			}
			UiOverrides = new UiOverrides();
		}
	}

	/// <summary>Whether font and HUD sizes follow the screen width.</summary>
	public enum AutoConfigureOptions
	{
		Off,
		On
	}

	/// <summary>When a kind of block highlighting is shown.</summary>
	public enum HighlightOption
	{
		Off,
		BuildMode,
		Always
	}

	/// <summary>Where and how background imagery is drawn behind the menus.</summary>
	[Flags]
	public enum UiBackgroundMode
	{
		Off = 0,
		MenuScreens = 1,
		AlphaOnMouseOver = 2,
		RequirePersonalImageryTag = 4,
		BothWithFade = MenuScreens | AlphaOnMouseOver,
		BothWitoutFade = MenuScreens,
		PersonalWithFade = MenuScreens | AlphaOnMouseOver | RequirePersonalImageryTag,
		PersonalWitoutFade = MenuScreens | RequirePersonalImageryTag
	}

	/// <summary>Flag tests on UiBackgroundMode without boxing.</summary>
	public static class UiBackgroundModeExtensions
	{
		/// <summary>True when the mode has any of the bits of the flag.</summary>
		public static bool HasAFlagNoGarbage(this UiBackgroundMode mode, UiBackgroundMode flag)
		{
			return (mode & flag) != 0;
		}
	}
}
