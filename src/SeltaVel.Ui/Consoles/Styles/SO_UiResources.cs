/*
 * Holds the console UI's tunable values and style slots as a Unity asset: font size, margins, HUD
 * key sizes and grouped style definitions for buttons, windows, sliders and other controls.
 * SetRuntimeTextures fills the style slots with textures made from icon-set parameters and a
 * generated icon set. OverrideWithThis applies a profile's size overrides. ConsoleStyles keeps a
 * master asset and a per-player copy of this type, and uses the Dirty flag to decide when to
 * rebuild styles from the copy.
 */
using SeltaVel.Core;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles.Definitions;
using SeltaVel.Ui.IconMaking;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles
{
    public class SO_UiResources : ScriptableObject
    {
        /// <summary>
        /// Field initializers are the defaults for a newly created asset; values saved in a loaded
        /// asset take their place.
        /// </summary>
        public int           FontSize = 10;
        public RectOffset    CommonMargin;
        public RectOffset    CommonPadding;
        public float         HudKeyDimension       = 40;
        /// <summary>
        /// HudKeyDimension feeds ConsoleStyles.HudSize and this one feeds HudButtonSize, each
        /// multiplied by the element count.
        /// </summary>
        public float         HudKeyButtonDimension = 80;
        public N_Buttons     Buttons    = new N_Buttons();
        public N_Windows     Windows    = new N_Windows();
        public N_Sliders     Sliders    = new N_Sliders();
        public N_Choices     Choices    = new N_Choices();
        public N_Display     Display    = new N_Display();
        public N_TextEdit    TextEdit   = new N_TextEdit();
        public N_Tabs        Tabs       = new N_Tabs();
        public N_Segments    Segments   = new N_Segments();
        public N_Textures    Textures   = new N_Textures();
        public N_Hud         Hud        = new N_Hud();
        public N_Tooltip     Tooltip    = new N_Tooltip();
        public N_UiDef       UiDef      = new N_UiDef();
        public N_Circuits    Circuits   = new N_Circuits();
        public N_Lore        Lore       = new N_Lore();
        /// <summary>
        /// Set by OverrideWithThis and cleared by ConsoleStyles after a rebuild. A set flag on the
        /// master makes the next rebuild recopy it into the player copy. SetRuntimeTextures does
        /// not set it, so callers of that method must trigger the rebuild themselves.
        /// </summary>
        public bool          Dirty      = false;

        public void SetRuntimeTextures(IconSetParameters parameters, IconSet set)
        {
            // Creator produces the button texture and three slider textures from the matching
            // parameter entries, while the remaining slots take ready-made icons from the
            // generated set.
            Creator creator = new Creator(parameters);

            creator.Make(Buttons.Button, parameters.Button);
            creator.Make(Sliders.BarContents, parameters.Sliders_BarContents);
            creator.Make(Sliders.NubSlide, parameters.Sliders_NubSlide);
            creator.Make(Sliders.Nub, parameters.Sliders_Nub);

            // Each style gets a Normal texture and, where the control reacts to the mouse, a Hover
            // texture. Slots given only Normal here keep whatever Hover value the asset already
            // holds.
            Buttons.ButtonNoBoarder.Normal =  set.GetIcon(Style.ButtonNoBoarder, Variant.Normal);
            Buttons.ButtonNoBoarder.Hover = set.GetIcon(Style.ButtonNoBoarder, Variant.Hover);

            // ButtonJustIcon and ButtonWithCustomTexture both take the plain Button icons, so they
            // look the same after this call.
            Buttons.ButtonJustIcon.Normal = set.GetIcon(Style.Button, Variant.Normal);
            Buttons.ButtonJustIcon.Hover = set.GetIcon(Style.Button, Variant.Hover);

            Buttons.ButtonWithCustomTexture.Normal = set.GetIcon(Style.Button, Variant.Normal);
            Buttons.ButtonWithCustomTexture.Hover = set.GetIcon(Style.Button, Variant.Hover);

            // The TextEditor icons are shared by the slider text input, the window input field and
            // TextEdit.TextEnter further down.
            Sliders.TextInput.Normal = set.GetIcon(Style.TextEditor, Variant.Normal);
            Sliders.TextInput.Hover = set.GetIcon(Style.TextEditor, Variant.Hover);

            Windows.Input.Normal =  set.GetIcon(Style.TextEditor, Variant.Normal);
            Windows.Input.Hover = set.GetIcon(Style.TextEditor, Variant.Hover);

            // Calls without a variant argument rely on GetIcon's default variant.
            Sliders.CentreMarker.Normal =   set.GetIcon(Style.SliderMarker);
            Sliders.Fill.Normal =           set.GetIcon(Style.SliderFill, Variant.Normal);
            Sliders.PureWhiteFill.Normal =  set.GetIcon(Style.SliderPureWhiteFill, Variant.Normal);

            Choices.Toggle.Normal = set.GetIcon(Style.Toggle, Variant.Normal);
            Choices.Toggle.Hover = set.GetIcon(Style.Toggle, Variant.Hover);
            Choices.ToggleActive.Normal = set.GetIcon(Style.ToggleActive, Variant.Normal);
            Choices.ToggleActive.Hover = set.GetIcon(Style.ToggleActive, Variant.Hover);

            Display.ColorDisplayer.Normal = set.GetIcon(Style.ColorButton, Variant.Normal);
            Display.ColorDisplayer.Hover = set.GetIcon(Style.ColorButton, Variant.Hover);

            //tooltip and hud
            Tooltip.BoxStyle.Normal = set.GetIcon(Style.TooltipWindow, Variant.Normal);
            Tooltip.BarEmpty.Normal = set.GetIcon(Style.TooltipSlider, Variant.Normal);
            Tooltip.BarFull.Normal = set.GetIcon(Style.TooltipSliderFull, Variant.Normal);
            Tooltip.BarFullWhite.Normal = set.GetIcon(Style.TooltipSliderFullWhite, Variant.Normal);

            // The HUD bar and the HUD text panel share the HudInfoBar icon.
            Sliders.HudBar.Normal = set.GetIcon(Style.HudInfoBar);
            Sliders.HudBarFill.Normal = set.GetIcon(Style.HudInfoBarFull);
            Hud.Text.Normal = set.GetIcon(Style.HudInfoBar);
            Display.TipOfTheDay.Normal = set.GetIcon(Style.TipOfTheDay);

            //consoles
            Windows.ConsoleWindow.Normal = set.GetIcon(Style.ConsoleWindow);
            Windows.ConsoleWindowOpaque.Normal = set.GetIcon(Style.ConsoleWindowOpaque);
            Windows.ConsoleWindowTransparent.Normal = set.GetIcon(Style.ConsoleWindowTransparent);
            UiDef.CyanBackground.Normal = set.GetIcon(Style.CyanBackground);
            UiDef.CyanBackgroundSelected.Normal = set.GetIcon(Style.CyanBackgroundSelected);
            UiDef.WhiteBackground.Normal = set.GetIcon(Style.WhiteBackground);
            UiDef.WhiteBackgroundSelected.Normal = set.GetIcon(Style.WhiteBackgroundSelected);

            // Vehicle controls reuse the cyan background, taking its Hover variant rather than the
            // separate CyanBackgroundSelected style.
            Hud.VehicleControls.Normal = set.GetIcon(Style.CyanBackground);
            Hud.VehicleControls.Hover = set.GetIcon(Style.CyanBackground, Variant.Hover);
            Hud.ScrollBorder.Normal = set.GetIcon(Style.ScrollBorder);
            Hud.ScrollBorder.Hover = set.GetIcon(Style.ScrollBorder, Variant.Hover);

            Windows.Header.Normal = set.GetIcon(Style.ConsoleHeader, Variant.Normal);
            Windows.Header.Hover = set.GetIcon(Style.ConsoleHeader, Variant.Hover);
            Windows.Resizer.Normal = set.GetIcon(Style.ConsoleFooter, Variant.Normal);
            Windows.Resizer.Hover = set.GetIcon(Style.ConsoleFooter, Variant.Hover);
            Windows.CloseButton.Normal = set.GetIcon(Style.CloseButton, Variant.Normal);
            Windows.CloseButton.Hover = set.GetIcon(Style.CloseButton, Variant.Hover);
            Windows.StoreButton.Normal = set.GetIcon(Style.StoreButton, Variant.Normal);
            Windows.StoreButton.Hover = set.GetIcon(Style.StoreButton, Variant.Hover);

            //Tabs
            Tabs.TabButton.Normal = set.GetIcon(Style.Tab, Variant.Normal);
            Tabs.TabButton.Hover = set.GetIcon(Style.Tab, Variant.Hover);
            Tabs.TabButtonSelected.Normal = set.GetIcon(Style.TabSelected, Variant.Normal);
            Tabs.TabButtonSelected.Hover = set.GetIcon(Style.TabSelected, Variant.Hover);
            Tabs.TabButtonAlternate.Normal = set.GetIcon(Style.TabAlternate, Variant.Normal);
            Tabs.TabButtonAlternate.Hover = set.GetIcon(Style.TabAlternate, Variant.Hover);

            //circuits
            Circuits.Component.Normal = set.GetIcon(Style.CircuitComponent, Variant.Normal);
            Circuits.InOut.Normal = set.GetIcon(Style.CircuitInOut, Variant.Normal);
            Circuits.Board.Normal = set.GetIcon(Style.CircuitBoard, Variant.Normal);
            Circuits.Line.Normal = set.GetIcon(Style.CircuitLine, Variant.Normal);

            Choices.DropDownButton.Normal = set.GetIcon(Style.DropDownItem, Variant.Normal);
            Choices.DropDownButton.Hover = set.GetIcon(Style.DropDownItem, Variant.Hover);

            // The open drop-down list uses the plain button icon, unlike the drop-down items and
            // the closed drop-down.
            Choices.DropDownList.Normal = set.GetIcon(Style.Button, Variant.Normal);

            Choices.DropDownClosed.Normal = set.GetIcon(Style.DropDown, Variant.Normal);
            Choices.DropDownClosed.Hover = set.GetIcon(Style.DropDown, Variant.Hover);

            //segments
            Segments.OptionalSegmentBrightBackground.Normal = set.GetIcon(Style.SegmentBright, Variant.Normal);
            Segments.OptionalSegmentDarkBackground.Normal = set.GetIcon(Style.SegmentDark, Variant.Normal);
            Segments.OptionalSegmentRedBackground.Normal = set.GetIcon(Style.SegmentRed, Variant.Normal);
            Segments.OptionalSegmentDarkBackgroundWithHeader.Normal = set.GetIcon(Style.SegmentDarkHeader, Variant.Normal);
            Segments.Header.Normal = set.GetIcon(Style.Heading, Variant.Normal);

            Segments.GraphBackground.Normal = set.GetIcon(Style.GraphBackground, Variant.Normal);

            Lore.Label_Corners.Normal = set.GetIcon(Style.AnnotationLabelCorner, Variant.Normal);

            Hud.Dot.Normal = set.GetIcon(Style.Dot, Variant.Normal);
            // Hover is given the Normal variant, so the dot does not change under the mouse. The
            // name box slots below do the same with SegmentDark.
            Hud.Dot.Hover = set.GetIcon(Style.Dot, Variant.Normal);

            //Text Editor
            TextEdit.TextEnter.Normal = set.GetIcon(Style.TextEditor, Variant.Normal);
            TextEdit.TextEnter.Hover = set.GetIcon(Style.TextEditor, Variant.Hover);
            TextEdit.NameBoxLeftHandSide.Normal = set.GetIcon(Style.SegmentDark, Variant.Normal);
            TextEdit.NameBoxLeftHandSide.Hover = set.GetIcon(Style.SegmentDark, Variant.Normal);
            TextEdit.NameBoxPanel.Normal = set.GetIcon(Style.SegmentDark, Variant.Normal);
            TextEdit.NameBoxPanel.Hover = set.GetIcon(Style.SegmentDark, Variant.Normal);
        }

        /// <summary>
        /// Copies a profile's size overrides onto this asset. Textures are not touched, so icon
        /// changes still need SetRuntimeTextures.
        /// </summary>
        public void OverrideWithThis(UiOverrides overrides)
        {
            FontSize = overrides.FontSize;
            // The font size is also written to the shared user-input constants, so this call
            // changes a setting outside this asset.
            Core.Constants.Get.UserInput.PrimaryFontSize = overrides.FontSize;
            // Margin and padding are replaced by values converted from the override data rather
            // than edited in place.
            CommonMargin = overrides.CommonMargin.ToRectOffset();
            CommonPadding = overrides.CommonPadding.ToRectOffset();
            HudKeyDimension = overrides.HudKeyDimension;
            HudKeyButtonDimension = overrides.HudKeyButtonDimension;
            // Marks the asset so the next Styles or Styler read in ConsoleStyles rebuilds. When
            // this is the player copy, that rebuild uses the copy as it stands without recopying
            // from the master.
            Dirty = true;
        }
    }
}
