/*
 * Primary element that shows text fetched for the current subject as a layout button and reports
 * its clicks to the composite.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public class UiText<T> : UiSingleBase<T>, IUiSinglePrimary<T>
    {
        public GUIContent Content { get; }

        public bool SpaceForImage { get; set; } = false;

        public bool WordWrap { get; set; } = false;

        private IVS<string, T> _fnGetText;

        public UiText(IVS<string, T> getText)
        {
            _fnGetText = getText;
            Content = new GUIContent("");
        }

        public override void Link(ICompositeCommands<T> commands)
        {
            base.Link(commands);

            // Tagging the content with the tooltip id lets UiComposite.Draw detect hover through
            // GUI.tooltip.
            Content.tooltip = commands.ToolTipIdToUse;
        }

        public Rect Draw(ICompositeCommands<T> commands)
        {
            var style = SpaceForImage ? TextStylePadding : TextStyle;

            // The text, both tints and word wrap are set on the style again on every draw, because
            // they depend on the subject and the composite's state.
            Content.text = _fnGetText.GetFromSubject(commands.Subject);
            style.TextTintOnceOff = commands.GetColor(ColorChangeOption);
            style.BackgroundTintOnceOff = commands.GetColor(ColorChangeOption);
            style.WrapOnceOff = WordWrap;

            switch (style.LayoutButton(Content, GetLayoutOptions()))
            {
                case InputType.LeftClick:
                    commands.LeftClick = true;
                    break;
                case InputType.RightClick:
                    commands.RightClick = true;
                    break;
            }

            // The last laid-out rect belongs to the button, and the composite hands it to each
            // additional element.
            return GUILayoutUtility.GetLastRect();
        }
    }
}
