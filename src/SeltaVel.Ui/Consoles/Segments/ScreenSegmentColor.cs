/*
 * A screen segment whose UiEntry override is empty, so it issues no GUILayout calls of its own.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using UnityEngine;

    public class ScreenSegmentColor : ScreenSegmentAbstract
    {
        public ScreenSegmentColor(ConsoleUiScreen ourScreen)
            : base(ourScreen) { }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
        }
    }
}
