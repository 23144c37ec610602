/*
 * Holds a yes/no question; Accept and Reject pass true or false to the optional callback, then
 * mark the popup done.
 */
using System;
using SeltaVel.Ui.Special.PopUps.Internal;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopConfirmation : Pop
    {
        public readonly string QuestionText;
        /// <summary>
        /// May be null, in which case answering only sets Done.
        /// </summary>
        private readonly Action<bool> _boolAction;

        public PopConfirmation (string question, Action<bool> boolAction )
        {
            QuestionText = question;
            _boolAction     = boolAction;
        }

        public void Accept()
        {
            _boolAction?.Invoke( true );
            Done = true;
        }

        public void Reject()
        {
            _boolAction?.Invoke( false );
            Done = true;
        }
    }
}
