/*
 * Shows a single heading label in the segments' Header style. While the pointer is over the label,
 * it passes the supplied ToolTip to TipDisplayer.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using SeltaVel.Ui.Consoles.Styles;
    using SeltaVel.Ui.Tips;
    using UnityEngine;

    public class ScreenSegmentHeader : ScreenSegmentAbstract
    {
        private readonly string _header;
        private readonly ToolTip _tip;

        public ScreenSegmentHeader(ConsoleUiScreen screen, string header, ToolTip tip) : base(screen)
        {
            _header = header;
            _tip = tip;
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            // The header text doubles as the tooltip key, so GUI.tooltip matches it while this
            // label is hovered.
            GUILayout.Label(new GUIContent(_header, _header), ConsoleStyles.Instance.Styles.Segments.Header.Style);

            if (GUI.tooltip == _header)
            {
                TipDisplayer.Instance.SetTip(_tip);
            }
        }
    }
}
