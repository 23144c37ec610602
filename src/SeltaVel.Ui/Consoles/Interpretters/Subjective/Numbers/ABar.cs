/*
 * Draws and drives a horizontal click-and-drag bar for picking one value or a low/high pair
 * between a minimum and a maximum. CheckForClick runs on each event to track whether the left
 * button went down inside the bar and is still held. The Action methods then turn the mouse x into
 * a value during a Repaint event and clear the click. PrimaryLayout lays out the bar and returns
 * its rect, freezing the width while any bar is being dragged.
 */
using SeltaVel.Core.Help;
using SeltaVel.Core.Unity;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
	public class ABar
	{
		public enum CurrentlyMoving
		{
			None,
			Low,
			High
		}

		private readonly bool _simpleLayout;

		/// <summary>
		/// -1 means no width has been measured yet.
		/// </summary>
		private float _lastWidthUsed = -1f;

		/// <summary>
		/// Static, so a drag on any one bar freezes the layout width of every bar.
		/// </summary>
		private static bool _anyHeldDown;

		private bool _clicked;

		private bool _heldDown;

		private CurrentlyMoving _currentlyMoving = CurrentlyMoving.None;

		public ABar(bool simpleLayout)
		{
			_simpleLayout = simpleLayout;
		}

		public void CheckForClick(Rect rect)
		{
			UiEventWrapper eventWrapper = GuiDisplayer.GetSingleton().EventWrapper;
			if (eventWrapper.CheckMouseInRectTrustingUi(MouseButton.Left, MousePressType.Down, rect))
			{
				GUISoundManager.GetSingleton().PlayBeep();
				_heldDown = true;
				_clicked = true;
				_anyHeldDown = true;
				_lastWidthUsed = rect.width;
			}
			else if (_heldDown)
			{
				if (eventWrapper.CheckMouse(MouseButton.Left, MousePressType.Up))
				{
					_heldDown = false;
					_anyHeldDown = false;
				}
				else
				{
					// While the button stays down, every further event counts as a click, so the
					// value follows the mouse during a drag.
					_clicked = true;
				}
			}
		}

		public bool ActionClick(Rect rectInScreen, ref float theValue, float m, float M, float increment)
		{
			if (_clicked && Event.current.type == EventType.Repaint)
			{
				// Example: bar at x 100 with width 200, mouse at x 150, range 0 to 10: fraction
				// 0.25 gives 2.5 before rounding to the increment.
				float fraction = (Mouse.MousePositionToGuiCoords_GuiOnly().x - rectInScreen.x) / rectInScreen.width;
				fraction = Clamping.Clamp01(fraction);
				theValue = m + (M - m) * fraction;
				theValue = Rounding.RIncrement(theValue, increment);
				_clicked = false;
				return true;
			}
			return false;
		}

		public Rect PrimaryLayout(SO_BuiltUi styles, StylePlus styleForBar, string displayString, string tipCode)
		{
			if (_simpleLayout)
			{
				styleForBar.Layout(displayString, tipCode);
				return GUILayoutUtility.GetLastRect();
			}
			// The width is pinned to the last measured value while dragging, so the bar cannot
			// resize under the cursor and shift the mouse-to-value mapping.
			if (_anyHeldDown && _lastWidthUsed != -1f)
			{
				styleForBar.Layout(displayString, tipCode, GUILayout.MinWidth(_lastWidthUsed), GUILayout.MaxWidth(_lastWidthUsed));
				Rect heldRect = GUILayoutUtility.GetLastRect();
				if (Event.current.type == EventType.Repaint)
				{
					_lastWidthUsed = heldRect.width;
				}
				return heldRect;
			}
			if (_lastWidthUsed == -1f)
			{
				styleForBar.Layout(displayString, tipCode);
			}
			else
			{
				// After the first measurement, the width may drift only 15 pixels either way per
				// layout.
				styleForBar.Layout(displayString, tipCode, GUILayout.MinWidth(_lastWidthUsed - 15f), GUILayout.MaxWidth(_lastWidthUsed + 15f));
			}
			Rect lastRect = GUILayoutUtility.GetLastRect();
			// Only Repaint rects are stored, because rects from the Layout pass are not final.
			if (Event.current.type == EventType.Repaint)
			{
				_lastWidthUsed = lastRect.width;
			}
			return lastRect;
		}

		public void MarkALine(Rect rectInScreen, float value, float m, float M, float width, StylePlus style)
		{
			// Centres a line of the given width on the value's position: value 5 in a range of 0
			// to 10 lands at the bar's midpoint.
			float fraction = (value - m) / (M - m);
			Rect position = new Rect(x: rectInScreen.x + rectInScreen.width * fraction - width / 2f, y: rectInScreen.y, width: width, height: rectInScreen.height);
			style.Rect(position, "");
		}

		public bool ActionClickWithTwoOptions(Rect rectInScreen, out CurrentlyMoving currentlyMoving, ref float theValueLower, ref float theValueUpper, float m, float M, float increment)
		{
			if (!_clicked)
			{
				// The latched handle is dropped once the button is released.
				_currentlyMoving = CurrentlyMoving.None;
			}
			if (_clicked && Event.current.type == EventType.Repaint)
			{
				float fraction = (Mouse.MousePositionToGuiCoords_GuiOnly().x - rectInScreen.x) / rectInScreen.width;
				fraction = Clamping.Clamp01(fraction);
				float newValue = m + (M - m) * fraction;
				newValue = Rounding.RIncrement(newValue, increment);
				if (_currentlyMoving == CurrentlyMoving.High)
				{
					theValueUpper = newValue;
				}
				else if (_currentlyMoving == CurrentlyMoving.Low)
				{
					theValueLower = newValue;
				}
				else if (newValue >= theValueUpper)
				{
					theValueUpper = newValue;
					_currentlyMoving = CurrentlyMoving.High;
				}
				else if (newValue <= theValueLower)
				{
					theValueLower = newValue;
					_currentlyMoving = CurrentlyMoving.Low;
				}
				else if (newValue > (theValueLower + theValueUpper) / 2f)
				{
					theValueUpper = newValue;
					_currentlyMoving = CurrentlyMoving.High;
				}
				else
				{
					theValueLower = newValue;
					_currentlyMoving = CurrentlyMoving.Low;
				}
				_clicked = false;
				currentlyMoving = _currentlyMoving;
				return true;
			}
			currentlyMoving = CurrentlyMoving.None;
			return false;
		}
	}
}
