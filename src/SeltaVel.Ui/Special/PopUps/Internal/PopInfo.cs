/*
 * Information message whose Continue runs the optional action, if any, and then marks the popup
 * done.
 */
using System;
using SeltaVel.Ui.Special.PopUps.Internal;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopInfo : Pop
    {
        public string     Info;
        private readonly Action Action;

        public PopInfo ( string info, Action action )
        {
            Info    = info;
            Action = action;
        }

        public void Continue()
        {
            Action?.Invoke();
            Done = true;
        }
    }
}
