/*
 * Singleton GUI shown for one focus object at a time. The focus is set before activation, so
 * activation hooks can see it, and it is cleared again if activation fails. A null focus is
 * ignored.
 */
namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class SingletonObjectGui<T> : SingletonGui where T : class
    {
        protected T _focus = null;

        public bool ActivateGui(T focus, GuiActivateType type = GuiActivateType.Standard)
        {
            if (null != focus)
            {
                _focus = focus;
                if (ActivateGui(type))
                    return true;
                _focus = null;
                return false;
            }
            return false;
        }

        public void SwitchGui(T focus)
        {
            if (null != focus)
            {
                _focus = focus;
                // Switching reruns OnActivateGui with the new focus without going through the
                // displayer.
                OnActivateGui();
            }
        }

        public bool ToggleGui(T focus)
        {
            // The focus is set only when the toggle turns the GUI on, and after activation.
            // Turning it off leaves the old focus in place.
            if (ToggleGui())
            {
                _focus = focus;
                return true;
            }
            return false;
        }
    }
}
