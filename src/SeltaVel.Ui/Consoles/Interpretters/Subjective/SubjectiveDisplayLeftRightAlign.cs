/*
 * Display-only row that shows a left string and a right string, pushed to opposite edges by
 * flexible space, both drawn with the same style, tints, wrap and justification.
 */
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
	public class SubjectiveDisplayLeftRightAlign<I> : SubjectiveAbstract<I>
	{
		private readonly IVS<string, I> _rightHandSide;

		public SubjectiveDisplayLeftRightAlign(I subject, IVS<string, I> displayString, IVS<string, I> rightHandSide, IVS<IToolTip, I> tooltip)
			: base(subject, displayString, tooltip)
		{
			_rightHandSide = rightHandSide;
			// Style is set to the shared display text style.
			Style = M.m<I>(ConsoleStyles.Instance.Styles.Display.DisplayText);
		}

		public override string GetKeyString(string key)
		{
			return key;
		}

		protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
		{
			// A matched key does nothing and reports an empty outcome.
			outcome = "";
			return true;
		}

		public override void Draw(SO_BuiltUi styles)
		{
			StylePlus stylePlus = Style.GetFromSubject(Subject);
			GUILayout.BeginHorizontal();
			stylePlus.TextTintOnceOff = TextColor.GetFromSubject(Subject);
			stylePlus.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
			stylePlus.WrapOnceOff = WrapText;
			stylePlus.JustifyOnceOff = Justify;
			stylePlus.Layout(GetDisplayString(), ToolTipCode, GetOptions());
			GUILayout.FlexibleSpace();
			// These settings are set again for the right-hand label, so both halves share the same
			// tints, wrap and justification.
			stylePlus.TextTintOnceOff = TextColor.GetFromSubject(Subject);
			stylePlus.BackgroundTintOnceOff = Color.GetFromSubject(Subject);
			stylePlus.WrapOnceOff = WrapText;
			stylePlus.JustifyOnceOff = Justify;
			stylePlus.Layout(_rightHandSide.GetFromSubject(Subject), ToolTipCode, GetOptions());
			GUILayout.EndHorizontal();
			// Both labels share ToolTipCode, so hovering either one shows the tip.
			if (GUI.tooltip == ToolTipCode)
			{
				TipDisplayer.Instance.SetTip(GetToolTip);
			}
		}

		public static SubjectiveDisplayLeftRightAlign<I> Quick(I subject, string text, IVS<string, I> textRhs, string tooltip)
		{
			// A null tooltip builds the element with no tooltip getter.
			if (tooltip != null)
			{
				return new SubjectiveDisplayLeftRightAlign<I>(subject, M.m<I>(text), textRhs, M.m<I>(new ToolTip(tooltip, 200f)));
			}
			return new SubjectiveDisplayLeftRightAlign<I>(subject, M.m<I>(text), textRhs, null);
		}
	}
}
