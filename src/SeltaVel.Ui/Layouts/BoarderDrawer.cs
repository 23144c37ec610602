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


		private readonly GUIContent _topContent = new GUIContent(string.Empty, null, "tt");
		private readonly GUIContent _bottomContent = new GUIContent(string.Empty, null, "bb");
		private readonly GUIContent _leftContent = new GUIContent(string.Empty, null, "ll");
		private readonly GUIContent _rightContent = new GUIContent(string.Empty, null, "rr");


		public bool NoChange => YCamShift == 0 && XCamShift == 0;
		public bool SomeChange => YCamShift != 0 || XCamShift != 0;


		public void Draw() {
			XCamShift = 0;
			YCamShift = 0;

			var perms = false;


			var height = Screen.width;
			var width = Screen.height;

			var width2 = ConsoleStyles.Instance.RimPixels;

			var style = ConsoleStyles.Instance.Styles.Hud.ScrollBorder.Style;


			if (GUI.Button(new Rect(0, 0, width2, width), _leftContent, style)) {
				XCamShift = -20;
				perms = true;
			}


			if (GUI.Button(new Rect(height - width2, 0, width2, width), _rightContent, style)) {
				XCamShift = 20;
				perms = true;
			}

			if (GUI.Button(new Rect(0, 0, height, width2), _topContent, style)) {
				YCamShift = -20;
				perms = true;
			}

			if (GUI.Button(new Rect(0, width - width2, height, width2), _bottomContent, style)) {
				YCamShift = 20;
				perms = true;
			}


			if (!perms) {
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
