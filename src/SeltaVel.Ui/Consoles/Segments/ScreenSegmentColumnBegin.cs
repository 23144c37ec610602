namespace SeltaVel.Ui.Consoles.Segments
{
    using UnityEngine;

    public class ScreenSegmentColumnBegin : ScreenSegmentAbstract
    {
        public ScreenSegmentColumnBegin(ConsoleUiScreen screen) : base(screen) { }

        protected override void UiEntry(ScreenSegmentDisplayOptions _s)
        {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
        }
    }
}
