/*
 * Builds the content of a fixed-size colour-editing popup whose state lives in a PopColor focus
 * object handed to the base class. Slider bars for red, green, blue and, optionally, alpha read
 * the focus's AdjustingColor and write back through its Set methods. Optional rows add a shininess
 * flag decoded from the red channel and two camouflage toggles. A preview follows, then Apply,
 * Cancel, Copy and Paste buttons that call the matching PopColor methods.
 */
using System;
using System.Runtime.CompilerServices;
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Builders;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupColor : AbstractPopup<PopColor>
	{
		/// <summary>
		/// Both constructors build the PopColor focus from the same arguments; this one passes no
		/// intermediate callback.
		/// </summary>
		public PopupColor(string title, Color color, Action<Color> colorAction, bool RFlagForSmoothness = false, ICamoFlagControl camoControl = null)
			: base(title, new PopColor(color, colorAction, RFlagForSmoothness, camoControl))
		{
		}

		/// <summary>
		/// Passes intermediateAction to PopColor as its last argument, alongside the final
		/// colorAction.
		/// </summary>
		public PopupColor(string title, Color color, Action<Color> colorAction, Action<Color> intermediateAction, bool RFlagForSmoothness = false, ICamoFlagControl camoControl = null)
			: base(title, new PopColor(color, colorAction, RFlagForSmoothness, camoControl, intermediateAction))
		{
		}

		protected override int Width => 400;

		protected override int Height => 280;

		public bool DispCopyPasteButtons { get; set; } = true;

		/// <summary>
		/// Read only while AddContentToWindow builds the rows, so it must be set before then to
		/// hide the alpha bar.
		/// </summary>
		public bool DispAlpha { get; set; } = true;

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			ScreenSegmentTable table = window.Screen.CreateTableSegment(1, 10);
			table.SqueezeTable = false;
			ColorBuilder builder = new ColorBuilder(table);
			// The red bar is built directly rather than through a builder helper, clamped between
			// 0 and 1; its fallback label formats the value to at most two decimals, so 0.456
			// shows as "Red 0.46".
			builder.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<PopColor>>(SubjectiveFloatClampedWithBar<PopColor>.Quick(_focus, 0f, 1f, 0.06f, M.m<PopColor>((PopColor I) => I.AdjustingColor.r), _locFile.Get("Bar_Red", "Red {0:0.##}", true), delegate(PopColor I, float f)
			{
				I.SetRed(f);
			}, new ToolTip(_locFile.Get("Bar_Red_Tip", "Adjust the red", true))));
			builder.GreenAdjust(_focus, M.m<PopColor>((PopColor I) => I.AdjustingColor.g), delegate(PopColor I, float f)
			{
				I.SetGreen(f);
			});
			builder.BlueAdjust(_focus, M.m<PopColor>((PopColor I) => I.AdjustingColor.b), delegate(PopColor I, float f)
			{
				I.SetBlue(f);
			});
			if (DispAlpha)
			{
				builder.AlphaAdjust(_focus, M.m<PopColor>((PopColor I) => I.AdjustingColor.a), delegate(PopColor I, float f)
				{
					I.SetAlpha(f);
				});
			}
			// Shown only when the focus handles the R flag. The bar reads the flag decoded from
			// the red channel, and the label shows that value minus 3, so a flag of 3 reads 0 and
			// a flag of 7 reads 4, matching the tooltip's no-change level.
			if (_focus.HandleRFlag)
			{
				table.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<PopColor>>(new SubjectiveFloatClampedWithBarFromMiddle<PopColor>(M.m<PopColor>(0f), M.m<PopColor>(7f), M.m<PopColor>((PopColor I) => Colors.DecodeFlag(I.AdjustingColor.r)), M.m<PopColor>(1f), M.m<PopColor>(3f), _focus, M.m<PopColor>((PopColor I) => _locFile.Format("Bar_ShininessAdjustment", "Shininess adjustment: {0}", Colors.DecodeFlag(I.AdjustingColor.r) - 3)), delegate(PopColor I, float flag)
				{
					// The float from the bar is cast to int, dropping any fraction before
					// SetRFlag.
					I.SetRFlag((int)flag);
				}, null, M.m<PopColor>(new ToolTip(_locFile.Get("Bar_ShininessAdjustment_Tip", "Change the shininess between one of 8 possible levels. Level 3 means no change and as such is displayed as '0' here.", true)))));
			}
			// The preview's setter does nothing and clicking it opens no picker, so it only
			// mirrors AdjustingColor.
			table.AddInterpretter<SubjectiveColorChanger<PopColor>>(new SubjectiveColorChanger<PopColor>(_focus, M.m<PopColor>(_locFile.Get("Popup_Preview", "Preview", true)), M.m<PopColor>(new ToolTip(_locFile.Get("Popup_Preview_Tip", "A preview of the color", true))), M.m<PopColor>((PopColor I) => I.AdjustingColor), delegate(PopColor I, Color c)
			{
			})
			{
				OpenPickerOnClick = M.m<PopColor>(false),
				PrescribedHeight = new PixelSizing(60f, Dimension.Height)
			});
			// Camouflage rows exist only when a camo control was passed to the constructor, and
			// they edit that control directly rather than the PopColor.
			if (_focus.CamoControl != null)
			{
				table.AddInterpretter<SubjectiveToggle<ICamoFlagControl>>(SubjectiveToggle<ICamoFlagControl>.Quick(_focus.CamoControl, _locFile.Get("Toggle_EnableCamouflage", "Enable camouflage for this colour", true), new ToolTip(_locFile.Get("Toggle_EnableCamouflage_Tip", "You can toggle which colours allow the camouflage overlay", true)), delegate(ICamoFlagControl I, bool b)
				{
					I.CamoActive = b;
				}, (ICamoFlagControl I) => I.CamoActive));
				// Hidden unless CamoActive is true, rechecked through _focus.CamoControl each time
				// the condition is evaluated.
				table.AddInterpretter<SubjectiveToggle<ICamoFlagControl>>(SubjectiveToggle<ICamoFlagControl>.Quick(_focus.CamoControl, _locFile.Get("Toggle_ApplyPaint", "Apply paint over the top of the camo layer", true), new ToolTip(_locFile.Get("Toggle_ApplyPaint_Tip", "By default camouflage is painted over. Toggle OFF to put the camo on top of the paint.", true)), delegate(ICamoFlagControl I, bool b)
				{
					I.PaintOverCamo = b;
				}, (ICamoFlagControl I) => I.PaintOverCamo)).SetConditionalDisplayFunction(() => _focus.CamoControl.CamoActive);
			}
			window.Screen.CreateSpace();
			ScreenSegmentStandardHorizontal buttons = window.Screen.CreateStandardHorizontalSegment();
			// Each button's action forwards to the PopColor method of the same name.
			buttons.AddInterpretter<SubjectiveButton<PopColor>>(new SubjectiveButton<PopColor>(_focus, M.m<PopColor>(_locFile.Get("Button_Apply", "Apply", true)), M.m<PopColor>(new ToolTip(_locFile.Get("Button_Apply_Tip", "Apply this color", true))), M.m<PopColor>(_locFile.Get("Button_Apply_Tip", "Apply this color", true)), delegate(PopColor I)
			{
				I.Apply();
			}, "apply"));
			buttons.AddInterpretter<SubjectiveButton<PopColor>>(new SubjectiveButton<PopColor>(_focus, M.m<PopColor>(_locFile.Get("Button_Cancel", "Cancel", true)), M.m<PopColor>(new ToolTip(_locFile.Get("Button_Cancel_Tip", "Cancel all changes to the color", true))), M.m<PopColor>(_locFile.Get("Button_Cancel_Tip", "Cancel all changes to the color", true)), delegate(PopColor I)
			{
				I.Cancel();
			}, "cancel"));
			buttons.AddInterpretter<SubjectiveButton<PopColor>>(new SubjectiveButton<PopColor>(_focus, M.m<PopColor>(_locFile.Get("Button_Copy", "Copy", true)), M.m<PopColor>(new ToolTip(_locFile.Get("Button_Copy_Tip", "Copy this color to clipboard", true))), M.m<PopColor>(_locFile.Get("Button_Copy_Tip2", "Copy color to clipboard", true)), delegate(PopColor I)
			{
				I.Copy();
			}, "copy"));
			buttons.AddInterpretter<SubjectiveButton<PopColor>>(new SubjectiveButton<PopColor>(_focus, M.m<PopColor>(_locFile.Get("Button_Paste", "Paste", true)), M.m<PopColor>(new ToolTip(_locFile.Get("Button_Paste_Tip", "Paste the clipboard color in", true))), M.m<PopColor>(_locFile.Get("Button_Paste_Tip", "Paste the clipboard color in", true)), delegate(PopColor I)
			{
				// Paste appears only once the static _copiedColor, shared by every PopColor,
				// differs from Color.clear; a copied colour that is exactly transparent black
				// therefore leaves Paste hidden.
				I.Paste();
			}, "paste")).SetConditionalDisplayFunction(() => PopColor._copiedColor != Color.clear);
		}

		/// <summary>
		/// Every Get call pairs a key in this file with fallback English text.
		/// </summary>
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_Color");
	}
}
