/*
 * Draws a single clickable HUD dot for a subject of type T. Its text, tooltip and visibility come
 * from per-subject getters. Draw lays the dot out at a screen point, offset by a running
 * horizontal position that it then advances by the dot's width. This lets a caller place several
 * dots in a row. Draw also reports whether the dot is hovered.
 */
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Ui.Consoles.Getters;
using UnityEngine;
using SeltaVel.Ui.Tips;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Core;

namespace SeltaVel.Ui.Special.ButtonsAndBars
{
    public class Dot<T>
    {
        public IVS<string, T>       Text;
        private GUIContent           _content = new GUIContent();
        public IVS<IToolTip, T>    Tooltip;
        public IVS<bool, T>         IsOkayToDisplay;

        /// <summary>
        /// Defaults to the List dot type.
        /// </summary>
        public DotType              Type { get; set; } = DotType.List;

        public System.Action<T>     OnLeftClick = null;
        private StylePlus           _style;
        public ColorScheme          Colors   = ColorScheme.White;

        //--------------------------------------------------------

        public void CleanUp()
        {
            // Releases every reference. After this the dot cannot be drawn again.
            Text             = null;
            Tooltip          = null;
            IsOkayToDisplay  = null;
            _content         = null;
            OnLeftClick      = null;
            _style           = null;
        }

        //--------------------------------------------------------

        public Dot(string tip, IVS<string, T> text, IVS<IToolTip, T> tooltip)
        {
            // The tip string identifies this dot. Draw treats the dot as hovered when GUI.tooltip
            // equals it, so each dot should use a distinct tip.
            _content.tooltip = tip;
            Text             = text;
            Tooltip          = tooltip;
        }

        //--------------------------------------------------------

        /// <returns>True if the user is hovering over the tip</returns>
        public bool Draw(DrawOptions options, T subject, Vector2 uiPoint, ref int along)
        {
            if (null == _style)
            {
                // The style is fetched on the first draw rather than in the constructor, and then
                // reused.
                _style = ConsoleStyles.Instance.Styles.Hud.Dot;
            }

            _content.text = Text.GetFromSubject(subject);
            var width  = 20f;
            var height = 20f;

            // Text of one character or less keeps the 20×20 square, while longer text is measured.
            // For example, text measured at 37.6 gives a width of 37.6, and along then moves on by
            // 37.
            if (_content.text.Length > 1)
            {
                width = _style.Style.CalcSize(_content).x;
            }

            // The tint is set again on every draw, just before the button is drawn.
            _style.BackgroundTintOnceOff = Colors.Icon;
            _style.TextTintOnceOff       = Colors.Text;

            // Display
            if (InputType.LeftClick == _style.RectButton(new Rect(uiPoint.x + along, uiPoint.y - height / 2, width, height), _content, (IToolTip)null))
            {
                if (null != OnLeftClick)
                {
                    OnLeftClick(subject);
                }
            }

            // Tool tip
            var hovering = false;
            if (GUI.tooltip == _content.tooltip)
            {
                // When hovered, the tip content comes from the Tooltip getter for this subject,
                // not from the tip string.
                TipDisplayer.Instance.SetTip(Tooltip.GetFromSubject(subject));
                hovering = true;
            }

            along += (int)width;

            return hovering;
        }
    }
}
