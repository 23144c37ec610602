/*
 * An on/off control that reads its state from fnCurrentValue and changes it through fnEffect. The
 * change comes from a click on a button styled by the current state, or from typing the key
 * followed by on or off. A separate right-click effect can be set; without it, every press uses
 * fnEffect.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;

using UnityEngine;
namespace SeltaVel.Ui.Consoles.Interpretters
{
    public class Toggle : NoSubjectAbstract
    {
        protected Action<bool> fnEffect;

        protected Func<bool, string> fnResult;

        protected Func<bool> fnCurrentValue;

        public Action<bool> fnEffectRightClick = null;

        public Toggle(IV<string> displayString, IV<IToolTip> tooltip, Action<bool> action, Func<bool, string> result, Func<bool> current, params string[] keys) : base(displayString, tooltip, keys)
		{
			fnEffect = action;
			fnResult = result;
			fnCurrentValue = current;
		}

		public override string GetKeyString(string key)
		{
			return string.Format("{0} <size=10>[on off]</size>", key);
		}

		protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
		{
			if (wordsInInputExcludingKey.Count > 0)
			{
				bool currentValue = fnCurrentValue();
				// The word must be exactly lowercase on or off, unlike the key, which is matched
				// ignoring case. It is accepted only when it would change the current value, so
				// typing on while already on returns false.
				if (wordsInInputExcludingKey[0] == "on" && !currentValue)
				{
					outcome = fnResult(arg: true);
					if (apply)
					{
						fnEffect(obj: true);
					}
					return true;
				}
				else if (wordsInInputExcludingKey[0] == "off" && currentValue)
				{
					outcome = fnResult(arg: false);
					if (apply)
					{
						fnEffect(obj: false);
					}
					return true;
				}
				return false;
			}
			return false;
		}

		public override void Draw(SO_BuiltUi styles)
		{
			bool currentValue = fnCurrentValue();
			StylePlus style = ((!currentValue) ? ConsoleStyles.Instance.Styles.Choices.Toggle : ConsoleStyles.Instance.Styles.Choices.ToggleActive);
			InputType input = style.LayoutButton(GetDisplayString(), ToolTipCode);
			if (input != InputType.None)
			{
				// Any press other than a left click goes to fnEffectRightClick when that is set;
				// clicks act at once, with no apply flag.
				if (input == InputType.LeftClick || fnEffectRightClick == null)
				{
					fnEffect(!currentValue);
				}
				else
				{
					fnEffectRightClick(!currentValue);
				}
			}
			if (GUI.tooltip == ToolTipCode)
			{
				TipDisplayer.Instance.SetTip(GetToolTip);
			}
		}
	}
}
