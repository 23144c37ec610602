/*
 * Console tab button: it draws with the selected style when the active test holds for the subject.
 * It runs the effect when clicked, or when its key is matched and applied. A right-click runs the
 * separate right-click effect if one is set.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
	public class SubjectiveTab<I> : SubjectiveAbstract<I>
	{
		private Action<I> _fnEffect;

		private IVS<string, I> _fnResult;

		private Func<I, bool> _fnIsActive;

		public Action<I> fnEffectRightClick;

		public SubjectiveTab(I subject, IVS<string, I> displayString, IVS<IToolTip, I> tooltip, IVS<string, I> fnResult, Action<I> fnEffect, Func<I, bool> fnIsActive, params string[] keys)
			: base(subject, displayString, tooltip, keys)
		{
			_fnEffect = fnEffect;
			_fnResult = fnResult;
			_fnIsActive = fnIsActive;
		}

		public override string GetKeyString(string key)
		{
			return key;
		}

		public override Vector2 EstimateRectRequired()
		{
			// Size is always measured with the unselected tab style.
			return ConsoleStyles.Instance.Styles.Tabs.TabButton.Style.CalcSize(new GUIContent(GetDisplayString(), ToolTipCode));
		}

		protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
		{
			outcome = _fnResult.GetFromSubject(Subject);
			if (apply)
			{
				_fnEffect(Subject);
			}
			return true;
		}

		public override void Draw(SO_BuiltUi styles)
		{
			GUI.backgroundColor = Color.GetFromSubject(Subject);
			StylePlus stylePlus = (_fnIsActive(Subject) ? ConsoleStyles.Instance.Styles.Tabs.TabButtonSelected : ConsoleStyles.Instance.Styles.Tabs.TabButton);
			InputType inputType = stylePlus.LayoutButton(GetDisplayString(), ToolTipCode);
			if (inputType != InputType.None)
			{
				// With no right-click handler, any click runs the main effect.
				if (inputType == InputType.LeftClick || fnEffectRightClick == null)
				{
					_fnEffect(Subject);
				}
				else
				{
					fnEffectRightClick(Subject);
				}
			}
			// Restores the global background tint so later controls are not coloured by this tab.
			GUI.backgroundColor = UnityEngine.Color.white;
			if (GUI.tooltip == ToolTipCode)
			{
				TipDisplayer.Instance.SetTip(GetToolTip);
			}
		}
	}
}
