/*
 * Holds a list of GUIs without duplicates, compared by reference. Adding a GUI already present, or
 * removing one that is absent, does nothing. The list is public, so code elsewhere can also change
 * it directly.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Ui.Displayer.Types;


namespace SeltaVel.Ui.Displayer.Internal
{
    public class OpportunisticStore
    {
        public List<IGui_GuiSystem> OpportunisticGuis = new List<IGui_GuiSystem>();

        public void AddOpportunisticGui(IGui_GuiSystem request)
        {
            var existingCopy = OpportunisticGuis.FirstOrDefault(t => t == request);
            if (existingCopy == null)
                OpportunisticGuis.Add(request);
        }

        public void RemoveOpportunisticGui(IGui_GuiSystem request)
        {
            var existingCopy = OpportunisticGuis.FirstOrDefault(t => t == request);
            if (existingCopy != null)
                OpportunisticGuis.Remove(existingCopy);
        }

        public void RemoveAllOpportunisticGuis()
        {
            OpportunisticGuis.Clear();
        }
    }
}
