/*
 * Turns the UI resource settings into built styles. Run measures the height of one common-styled
 * line, copies key sizes and the font size into the built asset, and asks each resource group to
 * build its part. It then raises the UI-settings-redefined event with the font size. Each Build
 * reads from _resources and writes into the matching field of _built.
 */
using SeltaVel.Core.Constants;
using SeltaVel.Core.Timing;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles
{
    public class UiBuilder
    {
        private readonly SO_UiResources _resources;
        private readonly SO_BuiltUi _built;

        private readonly GUIStyle _myStyle;
        private float _heightOfCommonStyles = 100;

        public UiBuilder(SO_UiResources resources, SO_BuiltUi built)
        {
            _resources = resources;
            _built = built;

            _myStyle = new GUIStyle();
        }

        public void Run()
        {
            // Also pushes the font size to the user input settings.
            Get.UserInput.PrimaryFontSize = _resources.FontSize;

            _myStyle.fontSize = _resources.FontSize;
            _myStyle.margin.top = 0;
            _myStyle.margin.bottom = 0;
            _myStyle.padding = _resources.CommonPadding;

            // Height of one line of text at the common font size and padding, with top and bottom
            // margins zeroed; CalcHeight wraps at width 100, so a short word like this gives one
            // line. It must be measured before Buttons.Build, which stores it.
            _heightOfCommonStyles = _myStyle.CalcHeight(new GUIContent("Hello"), 100);

            // Written before Hud.Build, which reads _built.HudKeyDimension.
            _built.HudKeyDimension = _resources.HudKeyDimension;
            _built.HudKeyButtonDimension = _resources.HudKeyButtonDimension;
            _built.FontSize = _resources.FontSize;

            _resources.Buttons.Build(_built.Buttons, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize, _heightOfCommonStyles);
            _resources.Windows.Build(_built.Windows, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            _resources.Sliders.Build(_built.Sliders, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize, _resources.Hud.SpacingPixels);
            _resources.Choices.Build(_built.Choices, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            _resources.Display.Build(_built.Display, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            _resources.TextEdit.Build(_built.TextEdit, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            // Tabs takes no margin, only the shared padding.
            _resources.Tabs.Build(_built.Tabs, _resources.CommonPadding, _resources.FontSize);
            _resources.Segments.Build(_built.Segments, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            _resources.Circuits.Build(_built.Circuits, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            _resources.Lore.Build(_built.Lore, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);
            _resources.Textures.Build(_built.Textures);
            _resources.Hud.Build(_built.Hud, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize, _built.HudKeyDimension);

            _resources.UiDef.Build(_built.UiDef, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);

            _resources.Tooltip.Build(_built.Tooltip, _resources.CommonMargin, _resources.CommonPadding, _resources.FontSize);

            (new GameEvents()).__UiSettingsRedefined(new UiSettings(_resources.FontSize));
        }
    }
}
