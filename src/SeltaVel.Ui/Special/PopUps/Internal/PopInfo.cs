using System;
using SeltaVel.Ui.Special.PopUps.Internal;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopInfo : Pop
    {
        public string     Info;
        private readonly Action Action;

        public PopInfo ( string question, Action action )
        {
            Info    = question;
            Action = action;
        }

        public void Continue()
        {
            Action?.Invoke();
            Done = true;
        }
    }
}
