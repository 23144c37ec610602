/*
 * Throwaway GUI with two focus objects, both required to be non-null. They are stored only after
 * ActivateGui succeeds, so during activation the fields still hold earlier values or null.
 */
namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class ThrowAwayObjectsGui<T, TT> : ThrowAwayGui where T : class where TT : class
    {
        protected T _focus = null;
        protected TT _focus2 = null;

        public bool ActivateGui(T focus, TT focus2, GuiActivateType type = GuiActivateType.Standard)
        {
            if (null != focus && null != focus2)
            {
                if (ActivateGui(type))
                {
                    _focus = focus;
                    _focus2 = focus2;
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
