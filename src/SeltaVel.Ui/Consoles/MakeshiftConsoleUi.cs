/*
 * A ConsoleUi whose interface is a single window, built from the name and rectangle given at
 * construction; BuildInterface ignores its suggested name.
 */
namespace SeltaVel.Ui.Consoles
{
    public class MakeshiftConsoleUi<I> : ConsoleUi<I> where I : class
    {
        private string windowName;
        private IRectangle rect;
        public MakeshiftConsoleUi (I focus, string windowName, IRectangle rect) : base(focus) {
            this.windowName = windowName;
            this.rect = rect;
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "") {
            return NewWindow(0, windowName, rect);
        }
    }

}
