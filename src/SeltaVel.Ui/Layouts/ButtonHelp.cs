/*
 * Draws IMGUI layout buttons that send their tooltip to TipDisplayer while hovered, and can also
 * fire on a bound key press with a coloured key label.
 */
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts {
	public static class ButtonHelp {
		public static bool StandardButtonWithButtonTrigger(string text, ToolTip tip, KeyDef key, bool selected, Styles style) {
			// The key's name is shortened for display; for example, "Alpha1" becomes "1".
			var keyName = key.ToString();
			keyName = keyName.Replace("Alpha", "");
			keyName = keyName.Replace("RightBracket", "]");
			keyName = keyName.Replace("LeftBracket", "[");

			if (!selected) {
				text = $"<color=cyan>[{keyName}]</color> {text}";
			} else {
				text = $"<color=green>[{keyName}]</color> {text}";
			}

			var clicked = false;
			clicked = StandardButton(text, tip, style, selected);

			// A matching KeyDown with the required modifiers counts as a click, and the event is
			// consumed.
			if (Event.current.type == EventType.KeyDown)
				if (Event.current.keyCode == key.Key)
					if (key.ModifiersHappy) {
						clicked = true;
						Event.current.Use();
					}

			return clicked;
		}

		public static bool StandardButton(string text, ToolTip tip) {
			return StandardButton(text, tip, new Styles());
		}

		public static bool StandardButton(string text, ToolTip tip, Styles styles, bool selected = false) {
			var clicked = false;
			// Adding "tt" to the button text gives a tooltip string that can be matched below to
			// tell when this button is hovered.
			var input = styles.GetStyle(selected).LayoutButton(text, "tt" + text);

			if (input == InputType.LeftClick)
				clicked = true;


			if (GUI.tooltip == "tt" + text)
				TipDisplayer.Instance.SetTip(tip);

			return clicked;
		}
	}
}
