/*
 * Model for a text-entry popup: EditString starts from the initial text and is edited by the
 * popup. Accept or Cancel hands the current string, with true or false, to the callback before
 * marking the popup done.
 */
using System;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopText : Pop
    {
        public readonly string QuestionText;

        public          string     EditString;

        /// <summary>
        /// string is the final string,
        /// bool is true if ok was pressed, false if cancel
        /// </summary>
        private readonly Action<string, bool> _stringAction;

        public readonly string LeftHandSideText;

        public PopText ( string questionText, string initialText, string lhsText, Action<string, bool> stringAction )
        {
            QuestionText = questionText;
            EditString   = initialText;

            LeftHandSideText = lhsText;

            // Null initial text becomes an empty string, so EditString is never null at the start.
            if ( string.IsNullOrEmpty( EditString ) )
            {
                EditString = "";
            }

            this._stringAction = stringAction;
        }

        public void Accept()
        {
            this._stringAction.Invoke( EditString, true );
            Done = true;
        }

        public void Cancel()
        {
            this._stringAction.Invoke( EditString, false );
            Done = true;
        }
    }
}
