/*
 * Screen segment whose UiEntry draws the given tree selector in a rectangle at the origin, zero
 * wide and Height tall; Height defaults to 0 and nothing in this class changes it.
 */
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.TreeSelection;

namespace SeltaVel.Ui.Special.PopUps
{
    using Displayer;
    using UnityEngine;

    public class ScreenSegmentTreeViewPopUp : ScreenSegmentAbstract
    {
        private readonly ITreeSelectorGuiElement _treeSelector;

        public int Height = 0;

        public ScreenSegmentTreeViewPopUp( ConsoleUiScreen screen, ITreeSelectorGuiElement tree )  : base(screen)
        {
            this._treeSelector = tree;
        }

        protected override void UiEntry( ScreenSegmentDisplayOptions options )
        {
            _treeSelector.OnGui(new Rect(0, 0, 0, Height));
        }


    }
}
