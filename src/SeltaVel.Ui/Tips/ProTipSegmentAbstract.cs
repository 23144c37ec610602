/*
 * Base for tooltip segments. It holds the Position that ProTip.Add sorts by and the Alignment that
 * ProTip's layout switches on. CustomPlacement and InHorizontalAlignment change the alignment and
 * return the segment so calls can be chained, and CommonDraw gives subclasses one way to draw
 * their content inside the tooltip box.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;



namespace SeltaVel.Ui.Tips
{
    public abstract class ProTipSegmentAbstract : TipCalc, IProTipSegment
    {
        public Texture2D Texture;

        public abstract Vector2 SizeNeeded();

        private float _customX;
        private float _customY;

        protected ProTipSegmentAbstract(GUIStyle mainStyle) : base(mainStyle)
        {
        }

        public Position Position
        {
            get; set; }

        public TipAlignment Alignment
        {
            get;
            set;
        }


        public Vector2 CustomTopLeft()
        {
            return new Vector2(_customX,_customY);
        }

        /// <summary>
        /// Switching to Custom makes ProTip draw the segment at this point, and it no longer moves
        /// the flow position of the segments after it.
        /// </summary>
        public IProTipSegment CustomPlacement(float x, float y)
        {
            Alignment = TipAlignment.Custom;

            _customX = x;
            _customY = y;

            return this;
        }

        public IProTipSegment InHorizontalAlignment()
        {
            Alignment = TipAlignment.Row;

            return this;
        }

        /// <summary>
        /// Draws the content as a label inside a GUILayout area that covers r and uses the tooltip
        /// box style.
        /// </summary>
        protected void CommonDraw(Rect r, GUIContent content)
        {
            GUILayout.BeginArea(r, ConsoleStyles.Instance.Styles.Tooltip.BoxStyle.Style);
            GUILayout.Label(content, MainStyle);
            GUILayout.EndArea();
        }
        public abstract void Draw(Rect r);
      
    }
}
