/*
 * Splits a segment's interpretters across a fixed number of side-by-side vertical columns. Adding
 * an interpretter records it both in the base Interpretters list and in the list for the selected
 * column. UiEntry draws only from the per-column lists, with one vertical group per column inside
 * a single horizontal group. The overload that takes a column also moves CurrentColumn, so later
 * single-argument adds land in that same column.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System.Collections.Generic;
    using UnityEngine;

    public class ScreenSegmentColumns : ScreenSegmentAbstract
    {
        private int _currentColumn = 0;

        private readonly List<IInterpretter>[] _arrayOfLists;

        public int CurrentColumn
        {
            get { return this._currentColumn; }

            set
            {
                // Out-of-range indexes are pinned to the nearest column: with 3 columns, 5 becomes
                // 2 and -1 becomes 0.
                this._currentColumn = Mathf.Clamp(value, 0, this._arrayOfLists.Length - 1);
            }
        }

        public ScreenSegmentColumns(ConsoleUiScreen ourScreen, int columnCount) : base(ourScreen)
        {
            this._arrayOfLists = new List<IInterpretter>[columnCount];

            for (int i = 0; i < columnCount; i++)
            { this._arrayOfLists[i] = new List<IInterpretter>(); }
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            GUILayout.BeginHorizontal();

            for (int i = 0; i < this._arrayOfLists.Length; i++)
            {
                GUILayout.BeginVertical();

                foreach (var interpretter in this._arrayOfLists[i])
                {
                    if (!interpretter.ShouldIDisplay()) continue;

                    interpretter.Draw(options._s);
                }

                GUILayout.EndVertical();
            }

            GUILayout.EndHorizontal();
        }

        public override T AddInterpretter<T>(T newInterpretter)
        {
            this.Interpretters.Add(newInterpretter);
            this._arrayOfLists[this.CurrentColumn].Add(newInterpretter);
            return newInterpretter;
        }

        public override T AddInterpretter<T>(T newInterpretter, int column)
        {
            this.CurrentColumn = column;
            this.Interpretters.Add(newInterpretter);
            this._arrayOfLists[this.CurrentColumn].Add(newInterpretter);
            return newInterpretter;
        }
    }
}
