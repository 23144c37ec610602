/*
 * Wraps an EventText for display; Okay only marks the popup done.
 */
using SeltaVel.Core.Text;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopEvent : Pop
    {
        public EventText Text;

        public PopEvent ( EventText text )
        {
            Text = text;
        }

        public void Okay()
        {
            Done = true;
        }
    }
}
