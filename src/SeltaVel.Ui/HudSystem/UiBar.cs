/*
 * Draws a bar for a subject: a text label laid out with the base bar style, overlaid by the
 * full-bar style clipped to a share of the bar's width. Link copies the commands' tooltip id into
 * the shared content, and each Draw call reads the text and fill fraction afresh from the two
 * getters.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public class UiBar<T> : UiSingleBase<T>, IUiSinglePrimary<T>
    {
        private IVS<string, T> _textGetter;
        private IVS<float, T> _fillGetter;

        public GUIContent Content { get; }

        public bool SpaceForImage { get; set; } = false;


        public UiBar(IVS<string, T> text, IVS<float, T> fill)
        {
            Content = new GUIContent("");

            _textGetter = text;
            _fillGetter = fill;
        }

        public override void Link(ICompositeCommands<T> commands)
        {
            base.Link(commands);

            Content.tooltip = commands.ToolTipIdToUse;
        }

        public Rect Draw(ICompositeCommands<T> commands)
        {
            // Padding is added before layout and removed after drawing, so both styles end each
            // call with their earlier padding.
            if (SpaceForImage)
            {
                AddLeftPadding(BarStyle);
                AddLeftPadding(BarStyleFull);
            }

            BarStyleFull.BackgroundTintOnceOff = commands.GetColor(ColorChangeOption);

            Content.text = _textGetter.GetFromSubject(commands.Subject);
            BarStyle.Layout(Content, GetLayoutOptions());

            var rect = GUILayoutUtility.GetLastRect();

            // The group clips the full style, drawn at the whole bar's width, to the fill
            // fraction; 0.25 on a 200-pixel bar shows its left 50 pixels.
            GUI.BeginGroup(new Rect(rect.x, rect.y, rect.width*_fillGetter.GetFromSubject(commands.Subject), rect.height));
            BarStyleFull.Rect(new Rect(0, 0, rect.width, rect.height), Content);
            GUI.EndGroup();

            if (SpaceForImage)
            {
                RemoveLeftPadding(BarStyle);
                RemoveLeftPadding(BarStyleFull);
            }

            return rect;
        }
    }
}
