namespace SeltaVel.Ui.Consoles.Segments
{
    using System.Linq;
    using UnityEngine;

    public class ScreenSegmentStandard : ScreenSegmentAbstract
    {
        public bool SqueezeSides = false;

        public ScreenSegmentStandard(ConsoleUiScreen screen) : base(screen)
        {
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions _s)
        {
            if (BackgroundStyleWhereApplicable != null)
            {
                GUILayout.BeginVertical(new GUIContent(NameWhereApplicable), BackgroundStyleWhereApplicable);
            }

            foreach (var t in this.Interpretters.Where(t => t.ShouldIDisplay()))
            {
                if (SqueezeSides)
                {
                    GUILayout.BeginHorizontal();
                    GUILayout.FlexibleSpace();
                    t.Draw(_s._s);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                }
                else
                {
                    t.Draw(_s._s);
                }
            }

            if (BackgroundStyleWhereApplicable != null)
            {
                GUILayout.EndVertical();
            }
        }
    }
}
