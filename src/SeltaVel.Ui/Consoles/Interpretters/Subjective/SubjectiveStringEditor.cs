/*
 * Lets the user set a free-text value on a subject by typing the key followed by any text, spaces
 * included. The text goes through the cleaner and then the checker, which returns null when the
 * text is acceptable and an error message otherwise. Only after that is the outcome message built
 * and, when apply is set, the action run. On screen it is a label, or a button that calls
 * OnPressed when OnPressed is set.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;


namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public class SubjectiveStringEditor<I> : SubjectiveAbstract<I>
    {
		/// <summary>
		/// Action to take acting on the cleaned string
		/// </summary>
		private readonly Action<I, string> _actionToDo = null;

		/// <summary>
		/// The on-screen message detailing said action
		/// </summary>
		private readonly Func<I, string, string> _effectOfAction = null;

		/// <summary>
		/// Cleans the input string
		/// </summary>
		 private readonly Func<string, string> _stringCleaner = null;

		/// <summary>
		/// Checks whether this string will work. If it will not
		/// work, returns an error message
		/// </summary>
		private readonly Func<I, string, string> _stringChecker = null;

		public SubjectiveStringEditor(I subject, IVS<string, I> displayString, IVS<IToolTip, I> toolTip, Action<I, string> actionToDo, Func<I, string, string> effectOfAction, Func<string, string> stringCleaner, Func<I, string, string> stringChecker, params string[] keys) : base(subject, displayString, toolTip,keys)
		{
            _actionToDo = actionToDo;
            _effectOfAction = effectOfAction;
            _stringCleaner = stringCleaner;
            _stringChecker = stringChecker;
		}

		public override string GetKeyString(string key)
		{
			// Key "name" gives "name<size=10>[your text here]</size>", with no space between them.
			return string.Format("{0}<size=10>[your text here]</size>", key);
		}

		public override void Draw(SO_BuiltUi styles)
		{
            // With OnPressed set, the label becomes a button that calls it on any press; otherwise
            // the base draws plain text with its tooltip.
            if (OnPressed != null)
            {
                InputType input = styles.Display.DisplayText.LayoutButton(GetDisplayString(), ToolTipCode);
                if (input != InputType.None)
                {
                    OnPressed();
                }
                if ((UnityEngine.GUI.tooltip == ToolTipCode))
                {
                    TipDisplayer.Instance.SetTip(GetToolTip);
                }
            }
            else
            {
                base.Draw(styles);
            }
		}

		public Action OnPressed { get; set; }

        protected override bool ProcessAParticularKey(string key, string input, bool apply, ref string outcome)
        {
            // Only the first space splits the input. For example, "  rename My Ship" trims to
            // "rename My Ship", giving key "rename" and the single word "My Ship". A key typed
            // alone has no space and returns false.
            input = input.TrimStart(' ');
            int spaceIndex = input.IndexOf(' ');
            if (spaceIndex == -1)
            {
                return false;
            }

            var firstWord = input.Substring(0, spaceIndex);
            var restOfInput = input.Substring(spaceIndex + 1);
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

            var text = wordsInInputExcludingKey[0];
            text = _stringCleaner(text);
            // On success, the effect message is built before the action runs, so it sees the
            // subject before the change.
            if (_stringChecker(Subject, text) == null)
            {
                outcome = _effectOfAction(Subject, text);
                if (apply)
                {
                    _actionToDo(Subject, text);
                }
                return true;
            }

            // The checker runs a second time to get its message, and returning false leaves that
            // message in outcome for the caller.
            outcome = _stringChecker(Subject, text);
            return false;
        }
    }
}
