/*
 * Draws all visible interpretters side by side in one horizontal group that carries
 * NameWhereApplicable and the background style. With SqueezeSides, flexible space on both ends
 * centres the row.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System.Linq;
    using UnityEngine;

    public class ScreenSegmentStandardHorizontal : ScreenSegmentAbstract
    {
        public bool SqueezeSides = false;

        public ScreenSegmentStandardHorizontal(ConsoleUiScreen screen) : base(screen)
        {
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            GUILayout.BeginHorizontal(new GUIContent(NameWhereApplicable), BackgroundStyleWhereApplicable);

            if (SqueezeSides)
            {
                GUILayout.FlexibleSpace();
            }

            // All items share this single row, and nothing wraps however wide they are.
            foreach (var t in this.Interpretters.Where(t => t.ShouldIDisplay()))
            {
                t.Draw(options._s);
            }

            if (SqueezeSides)
            {
                GUILayout.FlexibleSpace();
            }

            GUILayout.EndHorizontal();
        }
    }
}
