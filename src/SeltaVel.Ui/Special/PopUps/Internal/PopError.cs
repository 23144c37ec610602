/*
 * Data for an error popup: a message, an optional stack trace and exception, and an optional
 * action run when the user acknowledges.
 */
using System;
using SeltaVel.Ui.Special.PopUps.Internal;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopError : Pop
    {
        public string ErrorMessage
        {
            get;
        }

        public Exception Exception
        {
            get;
        }

        public string StackTrace
        {
            get;
        }
        public bool HasStackTrace => StackTrace != "";
        public bool HasException => Exception != null;

        public Action Action
        {
            get; set;
        }
        public PopError ( string errorMessage, string stackTrace, Exception exception )
        {
            // Nulls become empty strings, so ErrorMessage is never null and HasStackTrace is false
            // when no trace was passed.
            ErrorMessage = errorMessage ?? "";
            StackTrace   = stackTrace   ?? "";
            Exception    = exception;
        }

        public void Acknowledge()
        {
            Action?.Invoke();

            Done = true;
        }
    }
}
