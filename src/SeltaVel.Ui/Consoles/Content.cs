/*
 * Pairs display text with a tooltip and a tip code. When no code is given, the display text
 * doubles as the code. A plain string tip is wrapped in a new ToolTip.
 */
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Consoles
{
    public class Content
    {
        public Content(string display, Core.IToolTip tip, string tipCode)
        {
            Display = display;
            Tip = tip;
            TipCode = tipCode;
        }

        public Content(string display, Core.IToolTip tip)
        {
            Display = display;
            Tip = tip;
            TipCode = display;
        }

        public Content(string display, string tip)
        {
            Display = display;
            Tip = new ToolTip(tip, 200);
            TipCode = display;

        }

        public string Display { get; }
        public Core.IToolTip Tip { get; }
        public string TipCode { get; }
    }


    
}
