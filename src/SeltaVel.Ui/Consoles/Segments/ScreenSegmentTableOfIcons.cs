/*
 * A table of IconSelect cells built once from a list. Elements passing fnSelect are added in
 * reading order, each wired to fnIsSelected and fnApply, with an empty label and an empty tooltip.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SeltaVel.Ui.Consoles.Getters;
    using SeltaVel.Ui.Consoles.Interfaces;
    using SeltaVel.Ui.Consoles.Interpretters.Subjective;
    using SeltaVel.Ui.Tips;

    public class ScreenSegmentTableOfIcons : ScreenSegmentTable
    {
        public ScreenSegmentTableOfIcons(ConsoleUiScreen screen, int columns, int maxRows,
            List<IUiElement> elements,
            Func<IUiElement, bool> fnSelect, //if the element should be rendered
            Func<IUiElement, bool> fnIsSelected, //if it is red or blue
            Action<IUiElement> fnApply) : base(screen, columns, maxRows)
        {
            foreach (var element in elements.Where(fnSelect))
            {
                // Elements beyond columns × maxRows still enter Interpretters but get no cell, so
                // they are not drawn.
                this.AddInterpretter(new IconSelect(element, fnApply, fnIsSelected, M.mEvalOnce<IUiElement>(I => ""), M.mEvalOnce<IUiElement>(I => new ToolTip("", 200))));
            }
        }
    }
}
