/*
 * Adds nothing to GuiAbstractBase. The throwaway GUI classes derive from it.
 */
namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class ThrowAwayGui : GuiAbstractBase
    {
    }
}
