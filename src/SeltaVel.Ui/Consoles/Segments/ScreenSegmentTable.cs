/*
 * Holds interpretters in a fixed grid indexed [column, row] and draws it either column by column,
 * with headings, or row by row. Cells are filled in reading order or placed directly, gaps can be
 * filled with a shared interpretter, and RowRelevance predicates hide whole rows. Column widths
 * come from the content when SqueezeTable is set, otherwise from caller-set fractions or an even
 * split of the master width.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System;
    using System.Collections.Generic;
    using SeltaVel.Ui.Consoles.Interpretters;
    using SeltaVel.Ui.Consoles.Styles;
    using UnityEngine;

    public class ScreenSegmentTable : ScreenSegmentAbstract
    {
        /// <summary>
        /// The first index is the column and the second is the row, so Width counts columns and
        /// Height counts rows.
        /// </summary>
        IInterpretter[,] _table;

        /// <summary>
        /// One optional predicate per row. A null entry means the row is always drawn, and a false
        /// result skips the row in both drawing modes.
        /// </summary>
        public Func<bool>[] RowRelevance;
        public string[] ColumnHeadings;

        public int Width => _table.GetLength(0);
        public int Height => _table.GetLength(1);
        public bool SqueezeTable { get; set; }

        public float RowDrawingGap { get; set; } = 20;

        /// <summary>
        /// Drawn in place of hidden cells when UseEmptyPlaceholders is set. As an Empty, it reads
        /// ConsoleStyles.Instance when the table is constructed.
        /// </summary>
        private readonly IInterpretter _placeholder = new Empty();

        public bool UseEmptyPlaceholders = false;
        float[] ColumnWidths = null;

        /// <summary>
        /// Pixels withheld from the master width before the even column split in
        /// WidthOfColumnInPixels.
        /// </summary>
        public int FillMargin { get; set; } = 50;

        public enum TableOrder
        {
            Columns,
            Rows,
        }

        public ScreenSegmentTable.TableOrder eTableOrder = ScreenSegmentTable.TableOrder.Columns;


        public ScreenSegmentTable(ConsoleUiScreen screen, int colums, int maxRows) : base(screen)
        {
            _table = new IInterpretter[colums, maxRows];
            SqueezeTable = true;
            RowRelevance = new Func<bool>[maxRows];
            ColumnHeadings = new string[colums];
        }


        /// <summary>
        /// Puts the same interpretter instance into every null cell and adds that instance to
        /// Interpretters once per cell filled.
        /// </summary>
        public void FillEmpty(IInterpretter emptyInterpretter)
        {
            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    if (_table[x, y] == null)
                    {
                        _table[x, y] = emptyInterpretter;
                        Interpretters.Add(emptyInterpretter);
                    }
                }
            }
        }

        public void FillEmpty(IInterpretter emptyInterpretter, int yMax)
        {
            for (int x = 0; x < Width; x++)
            {
                // Only rows 0 to yMax - 1 are filled, so yMax must not exceed Height.
                for (int y = 0; y < yMax; y++)
                {
                    if (_table[x, y] == null)
                    {
                        _table[x, y] = emptyInterpretter;
                        Interpretters.Add(emptyInterpretter);
                    }
                }
            }
        }

        public void SetColumnHeadings(List<string> headings)
        {
            // A list shorter than the column count is ignored. Otherwise the whole list becomes
            // the heading array, including any extra entries.
            if (headings.Count < Width)
            {
                return;
            }
            ColumnHeadings = headings.ToArray();
        }

        public void SetColumnHeadings(params string[] headings)
        {
            // An array shorter than the column count is ignored. Otherwise only the first Width
            // entries are copied.
            if (headings.Length < Width)
            {
                return;
            }

            for (int i = 0; i < Width; i++)
            {
                ColumnHeadings[i] = headings[i];
            }
        }

        /// <summary>
        /// Each value is a fraction of the master width for one column; 0.25 on an 800 pixel width
        /// gives 200. Fewer values than columns keeps the previous setting.
        /// </summary>
        public void SetColumnFractionalWidths(params float[] widths)
        {
            if (widths.Length < Width)
            {
                return;
            }
            ColumnWidths = widths;
        }

        /// <summary>
        /// Discards every cell, row predicate and heading, and clears Interpretters. Column
        /// fractions, the placeholder and the flags are kept.
        /// </summary>
        public void Resize(int colums, int maxRows)
        {
            _table = new IInterpretter[colums, maxRows];
            Interpretters.Clear();
            RowRelevance = new Func<bool>[maxRows];
            ColumnHeadings = new string[colums];
        }

        /// <summary>
        /// Fills the first empty cell in reading order, row by row and left to right; with 3
        /// columns the fourth add lands at column 0, row 1. When the grid is full, the interpretter
        /// is still added to Interpretters but has no cell and is never drawn.
        /// </summary>
        public override T AddInterpretter<T>(T newInterpretter)
        {
            Interpretters.Add(newInterpretter);


            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    if (_table[x, y] == null)
                    {
                        _table[x, y] = newInterpretter;
                        return newInterpretter;
                    }
                }
            }

            return newInterpretter;
        }

        /// <summary>
        /// Takes the row before the column but writes _table[column, row]. A previous occupant of
        /// the cell is replaced yet stays in Interpretters.
        /// </summary>
        public override T AddInterpretter<T>(T newInterpretter, int row, int column)
        {
            Interpretters.Add(newInterpretter);

            _table[column, row] = newInterpretter;

            return newInterpretter;
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            if (eTableOrder == TableOrder.Columns)
            {
                _DrawColumns(options);
            }
            else
            {
                _DrawRows(options);
            }
        }

        GUILayoutOption WidthOfColumn(int i, float width)
        {
            return GUILayout.Width(WidthOfColumnInPixels(i, width));
        }

        float WidthOfColumnInPixels(int i, float width)
        {
            // Without fractions the width is split evenly after FillMargin; 650 wide with margin
            // 50 and 3 columns gives 200 each.
            if (ColumnWidths == null)
            {
                return (width - FillMargin) / Width;
            }
            else
            {
                return ColumnWidths[i] * width;
            }
        }

        private void _DrawRows(ScreenSegmentDisplayOptions options)
        {
            // Row mode draws no column headings.
            GUILayout.BeginVertical(new GUIContent(NameWhereApplicable), BackgroundStyleWhereApplicable);


            for (int y = 0; y < Height; y++)
            {

                if (RowRelevance[y] != null)
                {
                    if (!RowRelevance[y]())
                    {
                        continue;
                    }
                }

                GUILayout.BeginHorizontal();
                for (int x = 0; x < Width; x++)
                {

                    var toDisp = _table[x, y];
                    if (toDisp == null)
                    {
                        continue;
                    }

                    if (toDisp.ShouldIDisplay())
                    {

                        // When the table is not squeezed, each cell receives its column's pixel
                        // width as PrescribedWidth before drawing.
                        if (!SqueezeTable)
                        {
                            toDisp.PrescribedWidth = new PixelSizing(WidthOfColumnInPixels(x, options.MasterRect.width), Dimension.Width);
                        }
                        toDisp.Draw(options._s);

                    }
                    else if (UseEmptyPlaceholders)
                    {
                        _placeholder.Draw(options._s);
                    }
                }
                GUILayout.EndHorizontal();

                // The gap follows a row only when its first cell holds an interpretter, so a row
                // starting with an empty cell gets no spacing.
                if (_table[0, y] != null)
                {
                    if (RowDrawingGap > 0)
                        GUILayout.Space(RowDrawingGap);
                }
            }

            GUILayout.EndVertical();
        }

        private void _DrawColumns(ScreenSegmentDisplayOptions options)
        {
            GUILayout.BeginHorizontal(new GUIContent(NameWhereApplicable), BackgroundStyleWhereApplicable);

            // When squeezed, flexible space on both sides centres the columns at their natural
            // widths; otherwise each column's vertical group gets a fixed width.
            if (SqueezeTable) GUILayout.FlexibleSpace();

            for (int x = 0; x < Width; x++)
            {
                if (!SqueezeTable)
                {
                    GUILayout.BeginVertical(WidthOfColumn(x, options.MasterRect.width));
                }
                else
                {
                    GUILayout.BeginVertical();
                }

                if (ColumnHeadings[x] != null)
                {
                    GUILayout.Label(ColumnHeadings[x], ConsoleStyles.Instance.Styles.Segments.ColumnHeading.Style);
                }

                for (int y = 0; y < Height; y++)
                {

                    if (RowRelevance[y] != null)
                    {
                        if (!RowRelevance[y]())
                        {
                            continue;
                        }
                    }


                    var toDisp = _table[x, y];
                    // Null cells are skipped without a placeholder; only cells that exist but are
                    // hidden get one.
                    if (toDisp == null)
                    {
                        continue;
                    }

                    if (toDisp.ShouldIDisplay())
                    {
                        toDisp.Draw(options._s);
                    }
                    else if (UseEmptyPlaceholders)
                    {
                        _placeholder.Draw(options._s);
                    }
                }

                GUILayout.EndVertical();
            }

            if (SqueezeTable) GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }

    }
}
