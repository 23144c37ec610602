/*
 * Label-less text entry bound to a subject: each draw reads the current string from the subject,
 * shows it in a field or area, cleans the result, and hands it to the action whenever the checker
 * returns null. Typed console input goes through the same cleaner and checker, and a non-null
 * checker string is reported as the failure outcome.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts
{
	public class SimpleTextInput<I> : SubjectiveAbstract<I>
	{
		public ISizing PrescribedWidthForLabel = null;

		public bool UseTextArea = false;

		private readonly Action<I, string> _actionToDo = null;

		private readonly Func<I, string, string> _effectOfAction = null;

		private readonly Func<string, string> _stringCleaner = null;

		private readonly Func<I, string, string> _stringChecker = null;

		private readonly IVS<string, I> _fnGetStringCurrently = null;

		public SimpleTextInput(I subject, IVS<string, I> fnGetStringCurrently, IVS<IToolTip, I> toolTip, Action<I, string> actionToDo, Func<I, string, string> effectOfAction, Func<string, string> stringCleaner, Func<I, string, string> stringChecker, params string[] keys)
			: base(subject, null, toolTip, keys)
		{
			_actionToDo = actionToDo;
			_effectOfAction = effectOfAction;
			_stringCleaner = stringCleaner;
			_stringChecker = stringChecker;
			_fnGetStringCurrently = fnGetStringCurrently;
		}

		public override string GetKeyString(string key)
		{
			// The key is followed by a small rich-text hint for the expected argument.
			return $"{key}<size=10>[your text here]</size>";
		}

		public override void Draw(SO_BuiltUi styles)
		{
			styles.TextEdit.TextEnter.WrapOnceOff = WrapText;
			string text = "";
			text = ((!UseTextArea) ? styles.TextEdit.TextEnter.TextField(_fnGetStringCurrently.GetFromSubject(Subject), GetOptions()) : styles.TextEdit.TextEnter.TextArea(_fnGetStringCurrently.GetFromSubject(Subject), GetOptions()));
			// The action runs on every draw where the text passes the check, whether or not it
			// changed.
			text = _stringCleaner(text);
			if (_stringChecker(Subject, text) == null)
			{
				_actionToDo(Subject, text);
			}
			if (GUI.tooltip == ToolTipCode)
			{
				TipDisplayer.Instance.SetTip(GetToolTip);
			}
		}

		protected override bool ProcessAParticularKey(string key, string input, bool apply, ref string outcome)
		{
			input = input.TrimStart(' ');
			int spaceIndex = input.IndexOf(' ');
			if (spaceIndex == -1)
			{
				return false;
			}
			// Example: '  name Bob Smith' with key 'name' yields the single argument 'Bob Smith';
			// input with no space after the key, such as the key alone, is rejected.
			string firstWord = input.Substring(0, spaceIndex);
			string restOfInput = input.Substring(spaceIndex + 1);
			if (string.Equals(firstWord, key, StringComparison.CurrentCultureIgnoreCase) && ProcessInputOnceKeyFound(new List<string>
			{
				restOfInput
			}, apply, ref outcome))
			{
				return true;
			}
			return false;
		}

		protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
		{
			if (wordsInInputExcludingKey.Count == 0)
			{
				return false;
			}
			string text = wordsInInputExcludingKey[0];
			text = _stringCleaner(text);
			if (_stringChecker(Subject, text) == null)
			{
				// The outcome previews the action's effect; the action itself runs only when apply
				// is set.
				outcome = _effectOfAction(Subject, text);
				if (apply)
				{
					_actionToDo(Subject, text);
				}
				return true;
			}
			outcome = _stringChecker(Subject, text);
			return false;
		}

		public static SimpleTextInput<I> Quick(I subject, IVS<string, I> getString, ToolTip tip, Action<I, string> changeAction)
		{
			// The cleaner returns the text unchanged and the checker accepts anything.
			return new SimpleTextInput<I>(subject, getString, M.m<I>(tip), changeAction, null, (string s) => s, (I a, string s) => null);
		}
	}
}
