/*
 * Screen base classes over ConsoleUiScreen; the generic one also keeps a focus object of type T
 * given at construction.
 */
namespace SeltaVel.Ui.Consoles
{
    public abstract class SuperScreen : ConsoleUiScreen
    {
        protected SuperScreen(ConsoleWindow window) : base(window)
        {
        }
    }

    public abstract class SuperScreen<T> : SuperScreen
    {
        protected T _focus;

        protected SuperScreen(ConsoleWindow window, T focus) : base(window)
        {
            _focus = focus;
        }
    }
}
