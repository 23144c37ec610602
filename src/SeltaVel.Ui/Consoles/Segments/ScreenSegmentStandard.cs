/*
 * Stacks its visible interpretters vertically in list order. It can wrap them in a named, styled
 * vertical group and can centre each one on its own row.
 */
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

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            // The base constructor sets GUIStyle.none, so the group is used unless the style is
            // set to null. The closing check uses the same test to keep BeginVertical and
            // EndVertical paired.
            if (BackgroundStyleWhereApplicable != null)
            {
                GUILayout.BeginVertical(new GUIContent(NameWhereApplicable), BackgroundStyleWhereApplicable);
            }

            foreach (var t in this.Interpretters.Where(t => t.ShouldIDisplay()))
            {
                // With SqueezeSides, each item gets its own horizontal group flanked by flexible
                // space, which centres it.
                if (SqueezeSides)
                {
                    GUILayout.BeginHorizontal();
                    GUILayout.FlexibleSpace();
                    t.Draw(options._s);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                }
                else
                {
                    t.Draw(options._s);
                }
            }

            if (BackgroundStyleWhereApplicable != null)
            {
                GUILayout.EndVertical();
            }
        }
    }
}
