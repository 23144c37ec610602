/*
 * Closes the horizontal group opened by ScreenSegmentColumnBegin after adding a balancing flexible
 * space; an End without a matching Begin leaves the GUILayout groups mismatched.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using UnityEngine;

    public class ScreenSegmentColumnEnd : ScreenSegmentAbstract
    {
        public ScreenSegmentColumnEnd(ConsoleUiScreen screen) : base(screen) { }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
    }
}
