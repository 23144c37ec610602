/*
 * Lays interpretters out in explicit rows. Each add goes onto the current last row until NewLine
 * starts another. UiEntry draws every row as a horizontal group inside one vertical group, which
 * carries the base name and background style.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class ScreenSegmentNewlineWhenYouWantIt : ScreenSegmentAbstract
    {
        public List<List<IInterpretter>> Lines = new List<List<IInterpretter>>();
        public bool SqueezeSides = false;

        public ScreenSegmentNewlineWhenYouWantIt(ConsoleUiScreen screen) : base(screen)
        {
            // One empty row exists from the start, so AddInterpretter always has a Lines.Last() to
            // append to.
            Lines.Add(new List<IInterpretter>());
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            GUILayout.BeginVertical(NameWhereApplicable, BackgroundStyleWhereApplicable);

            foreach (var list in this.Lines)
            {
                GUILayout.BeginHorizontal();
                // SqueezeSides puts flexible space on both ends, which centres each row's visible
                // items.
                if (SqueezeSides) GUILayout.FlexibleSpace();

                foreach (var t in list.Where(t => t.ShouldIDisplay()))
                {
                    t.Draw(options._s);
                }

                if (SqueezeSides) GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
            }

            GUILayout.EndVertical();
        }

        public override T AddInterpretter<T>(T newInterpretter)
        {
            // The interpretter is also kept in the base list so that Interpretters stays complete.
            this.Interpretters.Add(newInterpretter);
            Lines.Last().Add(newInterpretter);
            return newInterpretter;
        }

        public void NewLine()
        {
            // Later adds go onto this row; a row left empty still produces an empty horizontal
            // group.
            Lines.Add(new List<IInterpretter>());
        }
    }
}
