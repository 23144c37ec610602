/*
 * Wraps a Plotter as a console segment. UiEntry lays out a background label at least 400 pixels
 * tall and, on Repaint, gives its on-screen rect to the plotter. UiEntryAfterArea then draws the
 * key, the optional axis labels and the plotter's content inside that rect. The drawing methods
 * convert caller data into parallel arrays for the plotter, and SetLimts keeps the axis labels and
 * the plotter's scale in step.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System;
    using System.Collections.Generic;
    using SeltaVel.Core.Drawing;
    using SeltaVel.PlayerProfiles;
    using SeltaVel.Ui.Consoles.Styles;
    using SeltaVel.Ui.Tips;
    using UnityEngine;

    public class ScreenSegmentGraph : ScreenSegmentAbstract
    {
        private Vector2 xLims;
        private Vector2 yLims;

        private string xUnit;
        private string yUnit;

        /// <summary>
        /// Each entry is drawn as one label, top to bottom, starting at the top-left of the plot
        /// rect.
        /// </summary>
        public List<string> Key = new List<string>();

        private readonly Plotter _plotter = new Plotter();
        private readonly string _toolTipString;

        // ReSharper disable once SuggestBaseTypeForParameter
        public ScreenSegmentGraph(ConsoleUiScreen ourScreen, Vector2 xLims, Vector2 yLims) : base(ourScreen)
        {
            SetLimts(xLims, yLims);
            TextForGraph = "";
            // The random suffix becomes this graph's tooltip key, so hovering over the area can be
            // recognised by comparing it with GUI.tooltip.
            _toolTipString = "graph" + UnityEngine.Random.Range(0, 1000).ToString();
        }

        /// <summary>
        /// Each vector is used as a (min, max) pair: the axis labels show .x at the bottom or left
        /// and .y at the top or right.
        /// </summary>
        public void SetLimts(Vector2 x, Vector2 y)
        {
            xLims = x;
            yLims = y;
            _plotter.SetLims(x, y);
        }

        public void SetUnits(string x, string y)
        {
            xUnit = x;
            yUnit = y;
        }

        public string TextForGraph { get; set; }
        public ToolTip ToolTip { get; set; }

        public bool DisplayAxis { get; set; } 

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {

            // The tooltip key is attached to the background label, so GUI.tooltip equals it only
            // while that label is hovered.
            GUILayout.Label(new GUIContent(TextForGraph, _toolTipString), ConsoleStyles.Instance.Styles.Segments.GraphBackground.Style, GUILayout.ExpandHeight(true), GUILayout.MinHeight(400));


            if (GUI.tooltip == _toolTipString)
            {
                // Hovering shows nothing while ToolTip is null.
                if (ToolTip != null)
                    TipDisplayer.Instance.SetTip(ToolTip);
            }

            if (Event.current.type == EventType.Repaint)
            {
                // The rect is stored only on Repaint, when layout rects hold real values, and
                // UiEntryAfterArea draws inside whatever was stored last.
                _plotter.SetRect(UiHelp.GetLastRectOnScreen(), false);
            }
        }

        public override void UiEntryAfterArea(ScreenSegmentDisplayOptions options)
        {

            GUILayout.BeginArea(_plotter.GetRect());

            for (int i = 0; i < Key.Count; i++)
            {
                GUILayout.Label(Key[i], ConsoleStyles.Instance.Styles.Segments.GraphKey.Style);
            }


            GUILayout.EndArea();

            if (DisplayAxis)
            {
                var areaStyle = new GUIStyle(GUIStyle.none);
                // Margins of 42 pixels left and right and 15 pixels top and bottom inset the axis
                // labels from the edges of the plot rect.
                areaStyle.margin = new RectOffset(42, 42, 15, 15);
                GUILayout.BeginArea(_plotter.GetRect(), areaStyle);

                GUILayout.BeginVertical();

                var style = new GUIStyle(GUIStyle.none);
                style.alignment = TextAnchor.MiddleLeft;
                style.font = ConsoleStyles.Instance.Styles.Segments.GraphKey.Style.font;
                style.fontSize = ConsoleStyles.Instance.Styles.Segments.GraphKey.Style.fontSize;

                style.normal.textColor = Color.white;

                // The layout puts the y maximum at the top, flexible space, then the y minimum,
                // followed by a row with x minimum on the left and x maximum on the right. For
                // example, yLims (0, 2.5) with unit "m" shows "2.50m" above and "0.00m" below.
                GUILayout.Label(yLims.y.ToString("0.00") + yUnit, style);
                GUILayout.FlexibleSpace();
                GUILayout.Label(yLims.x.ToString("0.00") + yUnit, style);

                GUILayout.BeginHorizontal();
                GUILayout.Label("    ", style);
                GUILayout.Label(xLims.x.ToString("0.00") + xUnit, style);
                GUILayout.FlexibleSpace();
                GUILayout.Label(xLims.y.ToString("0.00") + xUnit, style);
                GUILayout.EndHorizontal();

                GUILayout.EndVertical();


                GUILayout.EndArea();
            }

            // The plotter's content is drawn last, after the key and the axis labels.
            _plotter.OnGui();
        }

        /// <summary>
        /// Samples count points: index i gives x = fnX(i), y = fnY(i, x) and a colour from x, and
        /// every point gets the same width. A count of zero passes empty arrays.
        /// </summary>
        public void PLOT(int count, Func<int, float> fnX, Func<int, float, float> fnY, Func<float, Color> fnColor, float width = 2)
        {
            float[] Ys = new float[count], Xs = new float[count];
            Color[] Colors = new Color[count];
            float[] Widths = new float[count];

            for (int i = 0; i < count; i++)
            {
                Xs[i] = fnX(i);
                Ys[i] = fnY(i, Xs[i]);
                Colors[i] = fnColor(Xs[i]);
                Widths[i] = width;
            }


            _plotter.Line(Xs, Ys, Colors, Widths);
        }

        public void Line(float[] Xs, float[] Ys, Color[] Colors, float[] Widths)
        {
            _plotter.Line(Xs, Ys, Colors, Widths);
        }

        public void Line(float xPosition, float height, Color color, float width)
        {
            _plotter.Line(xPosition, height, color, width);
        }  
        
        public void LineOfCrosses(float[] Xs, float[] Ys, Color[] Colors, float[] Widths)
        {
            _plotter.LineOfCrosses(Xs,Ys,Colors,Widths);
        }




        /// <summary>
        /// Draws one square per list item. The item equal to seletcted under the default comparer
        /// gets double size, so 5 becomes 10. Each square carries an action that calls action with
        /// its own item.
        /// </summary>
        public void POINTS<T>(List<T> list, T seletcted, Func<T, float> fnX, Func<T, float> fnY, Func<T, Color> fnColor, Action<T> action, float width = 2, float size = 5)
        {
            float[] Ys = new float[list.Count], Xs = new float[list.Count];
            Color[] Colors = new Color[list.Count];
            float[] Widths = new float[list.Count];
            Action[] Actions = new Action[list.Count];

            float[] sizes = new float[list.Count];

            for (int index = 0; index < list.Count; index++)
            {
                var item = list[index];
                Xs[index] = fnX(item);
                Ys[index] = fnY(item);
                Colors[index] = fnColor(item);
                Widths[index] = width;
                sizes[index] = EqualityComparer<T>.Default.Equals(seletcted, item) ? size * 2 : size;
                // The closure captures the per-iteration local item, so each square's action
                // receives its own element rather than the last one.
                Actions[index] = () => action(item);
            }

            _plotter.Squares(Xs, Ys, Colors, Widths, sizes, Actions);
        }

        /// <summary>
        /// Draws one horizontal line across the x range at the midpoint of the y range, coloured
        /// with the profile's window background colour. The line's width equals the stored plot
        /// rect's height; for example, yLims (0, 10) places it at y 5.
        /// </summary>
        public void FillBackground()
        {
            float ave = (yLims.x + yLims.y) / 2;

            var color = ProfileManager.Instance.GetModule<MUi>().IconParameters.WindowBackground.ToColor();
            float width = _plotter.GetRect().height;
            _plotter.Line(new[] { xLims.x, xLims.y }, new[] { ave, ave }, new[] { color, color }, new[] { width, width });
        }
    }
}
