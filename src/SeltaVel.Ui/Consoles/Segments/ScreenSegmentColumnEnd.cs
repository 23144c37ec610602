namespace SeltaVel.Ui.Consoles.Segments
{
    using UnityEngine;

    public class ScreenSegmentColumnEnd : ScreenSegmentAbstract
    {
        public ScreenSegmentColumnEnd(ConsoleUiScreen screen) : base(screen) { }

        protected override void UiEntry(ScreenSegmentDisplayOptions _s)
        {
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
    }
}
