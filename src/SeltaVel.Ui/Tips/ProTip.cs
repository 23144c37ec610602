/*
 * Builds a tooltip from an ordered list of segments plus at most one special segment per
 * UniqueTipType, and lays them all out in a single pass. SizeAndDraw visits the Name and
 * Connection specials, then the list, then the Disconnection and Interaction specials, and passes
 * a running size and pen position through DrawOne. SizeNeeded runs this pass without drawing to
 * measure the tip, and Draw runs it again while drawing. Add keeps the list sorted by each
 * segment's Position, and the string overloads wrap text in stock text or bar segments before
 * adding.
 */
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;



namespace SeltaVel.Ui.Tips
{
    public class ProTip : IToolTip
    {
        public bool InfoOnly { get; set; } = false;

        /// <summary>
        /// One slot per special type; SetSpecial overwrites an existing entry rather than adding a
        /// second one.
        /// </summary>
        private readonly Dictionary<UniqueTipType, IProTipSegment> _specials = new Dictionary<UniqueTipType, IProTipSegment>();

        public List<IProTipSegment> Segments = new List<IProTipSegment>();

        GUIStyle IToolTip.BoxStyle => GUIStyle.none;

        public bool HasContent => Segments.Count > 0 || _specials.Count > 0;

        public Vector2? FractionalPositionOverride { get; set; } = null;

        void IToolTip.Draw(Vector2 fullSize)
        {
            SizeAndDraw(true);
        }

        public Vector2 SizeNeeded()
        {
            return SizeAndDraw(false);
        }

        /// <summary>
        /// The hash comes only from the first list segment, so specials and later segments do not
        /// affect it, and an empty list gives "No Hash".
        /// </summary>
        string IToolTip.GetHashString()
        {
            return Segments.Count > 0 ? Segments[0].GetHashCode().ToString() : "No Hash";
        }

        /// <summary>
        /// With draw false this only measures. For example, two Column segments of 100x20 and 80x30
        /// give 100x50, and the second one is drawn at y = 20.
        /// </summary>
        private Vector2 SizeAndDraw(bool draw)
        {
            Vector2 totalSize = new Vector2(0, 0);
            Vector2 startPoint = new Vector2(0.0f, 0.0f);

            IProTipSegment segment;

            if (_specials.TryGetValue(UniqueTipType.Name, out segment))
                DrawOne(segment, draw, ref totalSize, ref startPoint);


            if (_specials.TryGetValue(UniqueTipType.Connection, out segment))
                DrawOne(segment, draw, ref totalSize, ref startPoint);

            for (int i = 0; i < Segments.Count; ++i)
                DrawOne(Segments[i], draw, ref totalSize, ref startPoint);

            if (_specials.TryGetValue(UniqueTipType.Disconnection, out segment))
                DrawOne(segment, draw, ref totalSize, ref startPoint);

            if (_specials.TryGetValue(UniqueTipType.Interaction, out segment))
                DrawOne(segment, draw, ref totalSize, ref startPoint);


            return totalSize;
        }

        /// <summary>
        /// Grows totalSize by the segment's alignment. Column stacks heights and keeps the widest
        /// width, Row adds widths and keeps the tallest height, and Custom stretches the bounding
        /// box to cover customTopLeft plus size.
        /// </summary>
        private void DrawOne(IProTipSegment segment, bool draw, ref Vector2 totalSize,
            ref Vector2 startPoint)
        {
            Vector2 size = segment.SizeNeeded();

     
            Vector2 customTopLeft = segment.CustomTopLeft();
            TipAlignment alignment = segment.Alignment;
            switch (alignment)
            {
                case TipAlignment.Column:
                    totalSize.y += size.y;
                    totalSize.x = Mathf.Max(totalSize.x, size.x);
                    break;
                case TipAlignment.Row:
                    totalSize.x += size.x;
                    totalSize.y = Mathf.Max(totalSize.y, size.y);
                    break;
                case TipAlignment.Custom:
                    totalSize.x = Mathf.Max(totalSize.x, customTopLeft.x + size.x);
                    totalSize.y = Mathf.Max(totalSize.y, customTopLeft.y + size.y);
                    break;
            }

            if (draw)
            {
                // Custom segments are drawn at their own stored top-left and ignore the running
                // startPoint.
                if (alignment == TipAlignment.Custom)
                    segment.Draw(new Rect(customTopLeft.x, customTopLeft.y, size.x, size.y));
                else
                    segment.Draw(new Rect(startPoint.x, startPoint.y, size.x, size.y));
            }

            // Only Row and Column segments move the pen, so a Custom segment leaves the position
            // of the next flowing segment unchanged.
            if (alignment == TipAlignment.Row)
                startPoint.x += size.x;
            else if(alignment != TipAlignment.Custom)
                startPoint.y += size.y;
        }

        /// <summary>
        /// Sets the segment's Position and inserts it before the first segment whose Position
        /// compares greater. Segments with equal positions therefore keep the order in which they
        /// were added.
        /// </summary>
        public T Add<T>(T segment, Position position = Position.Middle) where T : IProTipSegment
        {
            segment.Position = position;
            if (position == Position.First)
            {
                // A second First segment replaces the one at index 0 instead of stacking in front
                // of it.
                if (Segments.Count >= 1 && Segments[0].Position == Position.First)
                {
                    Segments[0] = segment;
                }
                else
                {
                    Segments.Insert(0, segment);
                }
            }         
            else
            {
                for (int i = 0; i < Segments.Count; ++i)
                {
                    if (Segments[i].Position > position)
                    {
                        Segments.Insert(i, segment);
                        return segment;
                    }
                }

                Segments.Add(segment);
            }

            return segment;
        }

        public void Add(Position position, IProTipSegment segment)
        {
            Add(segment, position);
        }

        public ProTip Add(Position position, string stringForTextSegment)
        {
            Add(new ProTipSegment_TextAdjustable(500, stringForTextSegment), position);
            return this;
        }

        public ProTip Add(Position position, int width, string stringForTextSegment)
        {
            Add(new ProTipSegment_Text(width, stringForTextSegment), position);

            return this;
        }

        public ProTip Add(string stringForTextSegment)
        {
            Add(new ProTipSegment_TextAdjustable(600, stringForTextSegment), Position.Middle);
            return this;
        }

        /// <summary>
        /// Adds a progress bar with text on it, in the middle band of the tip.
        /// </summary>
        public ProTip Add(string stringForTextSegment, float progress, bool isBlue = false)
        {
            Add(new ProTipSegment_BarWithTextOnIt(500, stringForTextSegment, progress, isBlue), Position.Middle);


            return this;
        }

        public void SetSpecial(UniqueTipType type, IProTipSegment segment)
        {
            // Specials are not drawn in insertion order; SizeAndDraw fixes where each type
            // appears.
            _specials[type] = segment;
        }

        public bool GetSpecial(UniqueTipType type, out IProTipSegment segment)
        {
            return _specials.TryGetValue(type, out segment);
        }

        /// <summary>
        /// Useful if you need to assemble thing sub-segments, in a custom arrangement. Returns the point at which it finishes, which you can then use as a starting point for anything you want to add afterwards
        /// </summary>
        public float AddThisEntireTipIn(ProTip otherTip, float x, float y)
        {
            // Pins each of otherTip's segments at (x, y) and moves y down by the segment's height,
            // so they stack vertically. The same instances are appended rather than copies, so
            // otherTip's segments also become Custom. For example, with y = 10 and heights 20 and
            // 30, they land at 10 and 30, and 60 is returned.
            for (int i = 0; i < otherTip.Segments.Count; i++)
            {
               var size = otherTip.Segments[i].SizeNeeded();

                otherTip.Segments[i].CustomPlacement(x,y);

                y+= size.y;

                Add(Position.Last, otherTip.Segments[i]);

            }

            return y;
        }

        public void AddThisEntireTipIn(ProTip otherTip)
        {
            // Appends otherTip's segments at Last without changing their alignment, so they flow
            // with the rest of this tip.
            for (int i = 0; i < otherTip.Segments.Count; i++)
            {
                Add(Position.Last, otherTip.Segments[i]);
            }
        }

        public void SetSpecial_Name(string name, string description)
        {
            // The Name special is drawn before everything else in SizeAndDraw.
            SetSpecial(UniqueTipType.Name, new ProTipSegment_TitleSubTitle(name, description));
        }

        public void SetSpecial_Interaction(string txt)
        {
            // The Interaction special is drawn after everything else, using the tooltip's
            // action-prompt style.
            SetSpecial(UniqueTipType.Interaction, new ProTipSegment_TextAdjustable(500, txt, ConsoleStyles.Instance.Styles.Tooltip.ActionPrompt.Style));
        }
    }
}
