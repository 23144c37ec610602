/*
 * Opens a horizontal layout group and pushes flexible space first; when paired with a later
 * ScreenSegmentColumnEnd, which closes the group, the content between them is centred
 * horizontally.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using UnityEngine;

    public class ScreenSegmentColumnBegin : ScreenSegmentAbstract
    {
        public ScreenSegmentColumnBegin(ConsoleUiScreen screen) : base(screen) { }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
        }
    }
}
