/*
 * Carries the click outcome of one composite draw. LeftClicked and RightClicked return the
 * matching flag and play the GUI beep when it is true, so each true call beeps again.
 */
using SeltaVel.Core.UiSounds;

namespace SeltaVel.Ui.HudSystem
{
    public class DrawResult
    {
        public bool Clicked => LeftClick || RightClick;
        public bool LeftClick { get; set; }
        public bool RightClick { get; set; }

        public bool Done = false;

        public bool LeftClicked()
        {
            if (LeftClick)
            {
                GUISoundManager.GetSingleton().PlayBeep();
                return true;
            }

            return false;
        }

        public bool RightClicked()
        {
            if (RightClick)
            {
                GUISoundManager.GetSingleton().PlayBeep();
                return true;
            }

            return false;
        }
    }
}
