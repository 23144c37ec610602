namespace SeltaVel.Ui.Displayer.Types.AddOns
{
    // GuiEntry has to be called each frame (in OnGui typically) for OnGui to work.
    // FirstUsed runs once, on the first call of GuiEntry
    // so it is abstract and has forced inputs - FirstUsed and OnGui

    public abstract class UiElementWithFirstUseInitialisation
    {
        bool _used = false;

        protected abstract void FirstUsed();
        protected abstract bool OnGui();

        public bool GuiEntry()
        {
            if (!_used)
            {
                // Set before FirstUsed runs, so it is not retried if it throws, and a nested
                // GuiEntry call skips it.
                _used = true;
                FirstUsed();
            }

            return OnGui();
        }
    }
}
