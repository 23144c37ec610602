/*
 * Invisible console element: once its key is matched it reports a result string read from the
 * subject and, only when the input is applied, runs the effect on it.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
	public class Hidden<I> : SubjectiveAbstract<I>
	{
		private Action<I> _fnEffect;

		private IVS<string, I> _fnResult;

		public Hidden(I subject, IVS<string, I> fnResult, Action<I> fnEffect, IVS<IToolTip, I> tip, params string[] keys)
			: base(subject, M.m<I>(""), tip, keys)
		{
			_fnEffect = fnEffect;
			_fnResult = fnResult;
		}

		public override string GetKeyString(string key)
		{
			return key;
		}

		protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
		{
			// Outcome is set even without apply, so a preview still shows the result.
			outcome = _fnResult.GetFromSubject(Subject);
			if (apply)
			{
				_fnEffect(Subject);
			}
			return true;
		}

		public override void Draw(SO_BuiltUi styles)
		{
		}
	}
}
