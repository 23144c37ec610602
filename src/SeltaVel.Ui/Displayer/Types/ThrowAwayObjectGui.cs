/*
 * Throwaway GUI with one focus object. It answers IsThisYourSubject by comparing references.
 * Activation defaults to stacking, and a refused activation leaves the new focus in place.
 */
namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class ThrowAwayObjectGui<T> : ThrowAwayGui where T : class
    {
        protected T _focus = null;

        public override bool IsThisYourSubject(object subject)
        {
            return (_focus == subject);
        }

        public bool ActivateGui(T focus, GuiActivateType type = GuiActivateType.Stack)
        {
            if (null != focus)
            {
                _focus = focus;
                if (ActivateGui(type))
                    return true;
                return false;
            }
            return false;
        }
    }
}
