/*
 * Draws four invisible button strips along the screen edges and turns them into a camera shift: a
 * click gives a step of 20 and hovering gives a step of 1. Callers read XCamShift and YCamShift,
 * or NoChange and SomeChange, after each Draw.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Layouts {
	public class BoarderDrawer {
		public float YCamShift {
			get;
			private set;
		}


		public float XCamShift {
			get;
			private set;
		}


		/// <summary>
		/// The tooltip strings only tag each strip so that hovering can be detected through
		/// GUI.tooltip.
		/// </summary>
		private readonly GUIContent _topContent = new GUIContent(string.Empty, null, "tt");
		private readonly GUIContent _bottomContent = new GUIContent(string.Empty, null, "bb");
		private readonly GUIContent _leftContent = new GUIContent(string.Empty, null, "ll");
		private readonly GUIContent _rightContent = new GUIContent(string.Empty, null, "rr");


		public bool NoChange => YCamShift == 0 && XCamShift == 0;
		public bool SomeChange => YCamShift != 0 || XCamShift != 0;


		public void Draw() {
			// Resetting each call means a shift lasts only for the frame whose Draw produced it.
			XCamShift = 0;
			YCamShift = 0;

			var clicked = false;


			var screenWidth = Screen.width;
			var screenHeight = Screen.height;

			var rimPixels = ConsoleStyles.Instance.RimPixels;

			var style = ConsoleStyles.Instance.Styles.Hud.ScrollBorder.Style;


			// Each strip is rimPixels thick, and the top and bottom strips overlap the side strips
			// at the corners.
			if (GUI.Button(new Rect(0, 0, rimPixels, screenHeight), _leftContent, style)) {
				XCamShift = -20;
				clicked = true;
			}


			if (GUI.Button(new Rect(screenWidth - rimPixels, 0, rimPixels, screenHeight), _rightContent, style)) {
				XCamShift = 20;
				clicked = true;
			}

			if (GUI.Button(new Rect(0, 0, screenWidth, rimPixels), _topContent, style)) {
				YCamShift = -20;
				clicked = true;
			}

			if (GUI.Button(new Rect(0, screenHeight - rimPixels, screenWidth, rimPixels), _bottomContent, style)) {
				YCamShift = 20;
				clicked = true;
			}


			// The hover steps are checked only when no strip was clicked, so a click's ±20 is
			// never replaced by ±1.
			if (!clicked) {
				if (GUI.tooltip == "ll") {
					XCamShift = -1;
				} else if (GUI.tooltip == "rr") {
					XCamShift = 1;
				}

				if (GUI.tooltip == "tt") {
					YCamShift = -1;
				} else if (GUI.tooltip == "bb") {
					YCamShift = 1;
				}
			}
		}
	}
}
