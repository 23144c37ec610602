using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts {
	public static class ButtonHelp {
		public static bool StandardButtonWithButtonTrigger(string text, ToolTip tip, KeyDef key, bool b, Styles style) {
			var xc = key.ToString();
			xc = xc.Replace("Alpha", "");
			xc = xc.Replace("RightBracket", "]");
			xc = xc.Replace("LeftBracket", "[");

			if (!b) {
				text = $"<color=cyan>[{xc}]</color> {text}";
			} else {
				text = $"<color=green>[{xc}]</color> {text}";
			}

			var st = false;
			st = StandardButton(text, tip, style, b);

			if (Event.current.type == EventType.KeyDown)
				if (Event.current.keyCode == key.Key)
					if (key.ModifiersHappy) {
						st = true;
						Event.current.Use();
					}

			return st;
		}

		public static bool StandardButton(string text, ToolTip tip) {
			return StandardButton(text, tip, new Styles());
		}

		public static bool StandardButton(string text, ToolTip tip, Styles styles, bool selected = false) {
			var fs = false;
			var it = styles.GetStyle(selected).LayoutButton(text, "tt" + text);

			if (it == InputType.LeftClick)
				fs = true;


			if (GUI.tooltip == "tt" + text)
				TipDisplayer.Instance.SetTip(tip);

			return fs;
		}
	}
}
