/*
 * Builds the settings screen that edits user interface style through a StyleEditor focus object.
 * Build runs seven helpers in a fixed order, and each one adds a header and segments filled with
 * interpretters. Every interpretter is bound to _focus, or to one of its choice objects, through a
 * pair of lambdas: one reads the live value to show or match, and one writes the user's input
 * back. The colour and icon-choice writers also call FlushIconSetParameterChanges after storing
 * the value. All visible text comes from the static localisation file that the static constructor
 * loads, passing a key and an English text to each Get call.
 */
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.IconMaking;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Ui.Tips;
using UnityEngine;
using ToolTip = SeltaVel.Ui.Tips.ToolTip;

namespace SeltaVel.Ui.StyleEditing
{
    public class StyleEditingUi : SuperScreen<StyleEditor>
    {
        /// <summary>
        /// Shared by every instance. The static constructor assigns it before any instance
        /// constructor or Build runs, so the _locFile.Get calls in the constructor and in the
        /// helpers can rely on it.
        /// </summary>
        public static SeltaVel.Localisation.Runtime.FileManagers.Files.ILocFile _locFile;

        /// <summary>
        /// Fills the background-mode menu once per screen instance. ConfigureBackgroundImagery
        /// later binds this same menu object to _focus instead of building a new one on each Build.
        /// </summary>
        public StyleEditingUi(ConsoleWindow window, StyleEditor focus) : base(window, focus)
        {
            // This assignment runs after the field initializer further down, so this menu, with
            // the five items added below, is the one that _backgroundType finally holds.
            _backgroundType = new DropDownMenuAlt<PlayerProfiles.UiBackgroundMode>(TextAnchor.MiddleCenter);
            _backgroundType.SetItems(new[]
            {
                new DropDownMenuAltItem<PlayerProfiles.UiBackgroundMode>
                {
                    // Each item pairs a localised name and tooltip with the UiBackgroundMode value
                    // in ObjectForAction. The DropDown compares that value with the editor's
                    // current mode and assigns it when the item is picked. The enum names
                    // BothWitoutFade and PersonalWitoutFade are used as they stand.
                    Name = _locFile.Get("DropDown_BackgroundImageryOff", "Background imagery OFF"),
                    ToolTip = _locFile.Get("DropDown_BackgroundImageryOff_Tip", "Disable the display of artwork in on the background of some of the game's menus"),
                    ObjectForAction = PlayerProfiles.UiBackgroundMode.Off
                },

                new DropDownMenuAltItem<PlayerProfiles.UiBackgroundMode>
                {
                    Name = _locFile.Get("DropDown_BackgroundImageryOnWithFade", "Background imagery ON with FADE"),
                    ToolTip = _locFile.Get("DropDown_BackgroundImageryOnWithFade_Tip", "Display artwork on the menus, but fade it when the mouse is over it. Your own #background imagery will be added as well."),
                    ObjectForAction = PlayerProfiles.UiBackgroundMode.BothWithFade
                },

                new DropDownMenuAltItem<PlayerProfiles.UiBackgroundMode>
                {
                    Name = _locFile.Get("DropDown_BackgroundImageryOnWithoutFade", "Background imagery ON without fade"),
                    ToolTip = _locFile.Get("DropDown_BackgroundImageryOnWithoutFade_Tip", "Display artwork on the menus, don't fade it (you'll probably want to increase the opacity of the UI colors below). Your own #background imagery will be added as well."),
                    ObjectForAction = PlayerProfiles.UiBackgroundMode.BothWitoutFade
                },

                new DropDownMenuAltItem<PlayerProfiles.UiBackgroundMode>
                {
                    Name = _locFile.Get("DropDown_PersonalWithFade", "Background PERSONAL imagery only with FADE"),
                    ToolTip = _locFile.Get("DropDown_PersonalWithFade_Tip", "Display your own #background imagery only. Fade it when the mouse is over it"),
                    ObjectForAction = PlayerProfiles.UiBackgroundMode.PersonalWithFade
                },

                new DropDownMenuAltItem<PlayerProfiles.UiBackgroundMode>
                {
                    Name = _locFile.Get("DropDown_PersonalWithoutFade", "Background PERSONAL imagery only without fade"),
                    ToolTip = _locFile.Get("DropDown_PersonalWithoutFade_Tip", "Display your own #background imagery only, don't fade it  (you'll probably want to increase the opacity of the UI colors below)"),
                    ObjectForAction = PlayerProfiles.UiBackgroundMode.PersonalWitoutFade
                }
            });
        }

        /// <summary>
        /// Holds the background-mode menu with its five items (Off, BothWithFade, BothWitoutFade,
        /// PersonalWithFade, PersonalWitoutFade). C# runs field initializers before the constructor
        /// body, so the constructor's assignment replaces the instance created here.
        /// </summary>
        private DropDownMenuAlt<PlayerProfiles.UiBackgroundMode> _backgroundType = new DropDownMenuAlt<PlayerProfiles.UiBackgroundMode>(TextAnchor.MiddleCenter);

        /// <summary>
        /// The language runs this once, before the first instance is built or a static member is
        /// accessed. That is why the instance constructor can read _locFile.
        /// </summary>
        static StyleEditingUi()
        {
            // Every localised string on this screen is looked up in this one file by key.
            _locFile = SeltaVel.Localisation.Loc.GetFile("UI_StyleEditingUI");
        }

        /// <summary>
        /// The property is expression-bodied, so it builds a new Content and ToolTip each time it
        /// is read. Its text is passed directly and does not go through _locFile.
        /// </summary>
        public override Content Name => new Content("UI", new ToolTip("Change the parameters of the user interface design", 200f));

        /// <summary>
        /// Each helper creates its own header and segments. This call order is therefore the order
        /// in which the sections are created: background art, highlighting, sizes, margins and
        /// padding, colours, icon choices, then the two buttons.
        /// </summary>
        public override void Build()
        {
            ConfigureBackgroundImagery();
            ToggleHighlights();
            AdjustSizes();
            AdjustStyles();
            AdjustColors();
            AllowStyleChoices();
            DisplayButtons();
        }

        /// <summary>
        /// Adds four choice rows to one table: the button, the slider bar contents, the nub slide
        /// and the nub. Each AllowSelection call adds exactly two interpretters, a label and a
        /// drop-down, so each choice takes a label/drop-down pair in the table.
        /// </summary>
        private void AllowStyleChoices()
        {
            ScreenSegmentTable screenSegmentTable = CreateTableSegment(2, 20);
            // The same setting is applied to every table on this screen right after the table is
            // created.
            screenSegmentTable.SqueezeTable = false;
            AllowSelection(screenSegmentTable, _focus.Parameters.Button);
            AllowSelection(screenSegmentTable, _focus.Parameters.Sliders_BarContents);
            AllowSelection(screenSegmentTable, _focus.Parameters.Sliders_NubSlide);
            AllowSelection(screenSegmentTable, _focus.Parameters.Sliders_Nub);
        }

        /// <summary>
        /// Unlike the other controls, this drop-down is bound to the ImChoice object itself, not to
        /// the StyleEditor. Its reader and writer therefore act on choice.CurrentChoice. The editor
        /// is reached only through the captured _focus, which is used to flush after a change.
        /// </summary>
        private void AllowSelection(ScreenSegmentTable table, PlayerProfiles.ImChoice choice)
        {
            // The label text and its tooltip come from the choice object's own name and
            // description, not from _locFile.
            table.AddInterpretter(StringDisplay.Quick(choice.ChoiceName, choice.ChoiceDescription));
            // The option list is produced by Creator from the choice's DefaultChoice. Which
            // options are offered therefore depends on that default, not on the current selection.
            DropDownMenuAlt<Creator.MakerOption> dropDownOfOptions = Creator.GetDropDownOfOptions(choice.DefaultChoice);
            // An option counts as selected when its Identifier equals CurrentChoice. For example,
            // if CurrentChoice holds the same identifier as the second option, only the second
            // option's test returns true. If it matches no option's Identifier, no test returns
            // true.
            table.AddInterpretter(new DropDown<PlayerProfiles.ImChoice, Creator.MakerOption>(choice, dropDownOfOptions, (PlayerProfiles.ImChoice I, Creator.MakerOption b) => 
                I.CurrentChoice == b.Identifier,
                delegate(PlayerProfiles.ImChoice I, Creator.MakerOption b)
                {
                    // Only the identifier is stored, not the MakerOption object. The matcher above
                    // compares against this same value, so the picked option shows as selected on
                    // the next read.
                    I.CurrentChoice = b.Identifier;
                    // The ImChoice passed to the lambda has no reference to the editor, so the
                    // flush goes through the captured _focus field.
                    _focus.FlushIconSetParameterChanges();
                }));
        }

        /// <summary>
        /// Binds the prebuilt _backgroundType menu to _focus.UiOptions.BackgroundModes. The reader
        /// marks the item whose ObjectForAction equals the stored mode, and the writer stores the
        /// picked item's mode.
        /// </summary>
        private void ConfigureBackgroundImagery()
        {
            // Every section header on this screen is placed at the cursor position and gets
            // SpaceAbove = 20.
            CreateHeader(_locFile.Get("Header_BackgroundArtOptions", "Background art options"), new ToolTip(_locFile.Get("Header_BackgroundArtOptions_Tip", "Adjust the background imagery that shows on some of the game's user interfaces")), InsertPosition.OnCursor).SpaceAbove = 20;
            ScreenSegmentStandard screenSegmentStandard = CreateStandardSegment(InsertPosition.OnCursor);
            screenSegmentStandard.AddInterpretter(new DropDown<StyleEditor, PlayerProfiles.UiBackgroundMode>(_focus, _backgroundType, (I, i) => I.UiOptions.BackgroundModes == i, (I, i) => I.UiOptions.BackgroundModes = i));
        }

        /// <summary>
        /// Adds the two action buttons at the end of the screen, with a space created before and
        /// after the table.
        /// </summary>
        private void DisplayButtons()
        {
            CreateSpace(0);
            ScreenSegmentTable screenSegmentTable = CreateTableSegment(2, 1);
            screenSegmentTable.SqueezeTable = false;
            // The button passes _focus to the lambda, which calls ResetIcons on the editor. Its
            // tooltip text says the button resets all options on this panel.
            screenSegmentTable.AddInterpretter(SubjectiveButton<StyleEditor>.Quick(_focus, _locFile.Get("Button_ResetIcons", "Reset icons"), new ToolTip(_locFile.Get("Button_ResetIcons_Tip", "Reset all options on this panel to default values.")), I => I.ResetIcons()));
            // Calls ResetCustomPositions on the editor. The tooltip describes this as removing the
            // stored window positions so that default positions are used.
            screenSegmentTable.AddInterpretter(SubjectiveButton<StyleEditor>.Quick(_focus, _locFile.Get("Button_DeleteCustomWindowPositions", "Delete custom window positions"), new ToolTip(_locFile.Get("Button_DeleteCustomWindowPositions_Tip", "FTD stores where you put UI windows (for different screen resolutions and font sizes). Press this button to delete your custom history and use the default positions.")), I => I.ResetCustomPositions()));
            CreateSpace(20);
        }

        /// <summary>
        /// Adds four sliders for margins and padding. In each Quick call, the fourth number matches
        /// the default named in that slider's tooltip: 10, 3, 5 and 2.
        /// </summary>
        private void AdjustStyles()
        {
            CreateHeader(_locFile.Get("Header_UiStyleEditing", "UI Style editing"), new ToolTip(_locFile.Get("Header_UiStyleEditing_Tip", "Edit the colors and layout sizes of the UI. Be sure to pick a font size that suits you.")), InsertPosition.OnCursor).SpaceAbove = 20;
            ScreenSegmentTable screenSegmentTable = CreateTableSegment(2, 3);
            screenSegmentTable.SqueezeTable = false;
            // The slider works in floats, but the editor stores ints, so the writer truncates with
            // a cast. A value of 7.6 is stored as 7. The reader M.m(I => I.LeftRightMargin)
            // returns the stored int for display.
            screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 0f, 30f, 1f, 10f, M.m<StyleEditor>(I => I.LeftRightMargin), _locFile.Get("Bar_Left/RightMarginSize", "Left/right margin size {0}"), (I, f) => I.LeftRightMargin = (int)f, new ToolTip(_locFile.Get("Bar_Left/RightMarginSize_Tip", "Change the default space between UI items. Default is 10."))));
            // The setup is the same as the previous slider, with a range of 0 to 10. The tooltip
            // text repeats the one used for the left/right margin.
            screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 0f, 10f, 1f, 3f, M.m<StyleEditor>(I => I.UpDownMargin), _locFile.Get("Bar_Up/DownMarginSize", "Up/down margin size {0}"), (I, f) => I.UpDownMargin = (int)f, new ToolTip(_locFile.Get("Bar_Up/DownMarginSize_Tip", "Change the default space between UI items. Default is 3."))));
            // Padding is stored the same way as the margins. The fractional part of the slider
            // value is dropped by the (int) cast.
            screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 0f, 10f, 1f, 5f, M.m<StyleEditor>(I => I.LeftRightPadding), _locFile.Get("Bar_Left/RightPaddingSize", "Left/right padding size {0}"), (I, f) => I.LeftRightPadding = (int)f, new ToolTip(_locFile.Get("Bar_Left/RightPaddingSize_Tip", "Change the default padding around the text in the UI. Default is 5."))));
            screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 0f, 10f, 1f, 2f, M.m<StyleEditor>(I => I.UpDownPadding), _locFile.Get("Bar_Up/DownPaddingSize", "Up/down padding size {0}"), (I, f) => I.UpDownPadding = (int)f, new ToolTip(_locFile.Get("Bar_Up/DownPaddingSize_Tip", "Change the default padding around the text in the UI. Default is 2."))));
        }

        /// <summary>
        /// Adds nine colour changers, one each for border, secondary, fill, window background,
        /// white, HUD secondary, window line, interact and HUD border. Each one follows the same
        /// pattern: it reads Parameters.X through ToColor, writes a new Rgba built from the picked
        /// Color, then calls FlushIconSetParameterChanges. Each one sets UseIntermediateUpdate to
        /// true.
        /// </summary>
        private void AdjustColors()
        {
            CreateHeader(_locFile.Get("Header_UiColorEditing", "UI Color editing"), new ToolTip(_locFile.Get("Header_UiColorEditing_Tip", "Adjust the colours of the UI")), InsertPosition.OnCursor).SpaceAbove = 20;
            ScreenSegmentTable screenSegmentTable = CreateTableSegment(3, 3);
            screenSegmentTable.SqueezeTable = false;
            // The label and the tooltip are wrapped with M.m, just as the getter lambda is, and
            // are passed separately to the changer.
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_BorderColor", "Border color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_BorderColor_Tip", "Change the border color used commonly throughout the UI"), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.BorderColor.ToColor()), delegate (StyleEditor I, Color c)
            {
                // The Unity Color from the picker is converted into a new Core.Types.Rgba before
                // it is stored. The reader converts back with ToColor, so each read and write
                // crosses between the two types.
                I.Parameters.BorderColor = new Core.Types.Rgba(c);
                // The flush comes after the assignment, so it sees the new colour. The same order
                // is kept in all nine writers.
                I.FlushIconSetParameterChanges();
            })
            {
                // This flag is set through an object initializer after the constructor returns,
                // and the same flag is set on every colour changer in this table.
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_SecondaryColor", "Secondary color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_SecondaryColor_Tip", "Change the color used commonly throughout the UI in places such as sliders and active toggles."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.SecondaryColor.ToColor()), delegate (StyleEditor I, Color c)
            {
                // The same conversion and flush order is used as for the border colour, here on
                // SecondaryColor.
                I.Parameters.SecondaryColor = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_FillColor", "Fill color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_FillColor_Tip", "Change the color used as a background fill."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.FillColor.ToColor()), delegate (StyleEditor I, Color c)
            {
                // FillColor is written the same way: a new Rgba is built from the Color, then the
                // flush runs.
                I.Parameters.FillColor = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_ConsoleWindowColor", "Console window color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_ConsoleWindowColor_Tip", "Change the color in the console window background."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.WindowBackground.ToColor()), delegate (StyleEditor I, Color c)
            {
                // This changer edits Parameters.WindowBackground, even though its label calls it
                // the console window colour.
                I.Parameters.WindowBackground = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_WhiteIconColor", "White icon color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_WhiteIconColor_Tip", "Change the white used in certain icons."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.White.ToColor()), delegate (StyleEditor I, Color c)
            {
                // Parameters.White is the field used for the white-icon colour. It is replaced and
                // then flushed.
                I.Parameters.White = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_HudSecondaryColor", "HUD secondary color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_HudSecondaryColor_Tip", "Change the second color of the HUD."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.HudSecondary.ToColor()), delegate (StyleEditor I, Color c)
            {
                I.Parameters.HudSecondary = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_WindowLineColor", "Window line color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_WindowLineColor_Tip", "Change the border line color in the windows themselves."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.WindowLineColor.ToColor()), delegate (StyleEditor I, Color c)
            {
                I.Parameters.WindowLineColor = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_InteractButtonColor", "Interact (button) color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_InteractButtonColor_Tip", "Change the color used to fill buttons."), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.InteractColor.ToColor()), delegate (StyleEditor I, Color c)
            {
                // The interact (button) colour is stored in Parameters.InteractColor. Its writer
                // flushes like the other eight.
                I.Parameters.InteractColor = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
            screenSegmentTable.AddInterpretter(new SubjectiveColorChanger<StyleEditor>(_focus, M.m<StyleEditor>(_locFile.Get("Popup_HudBorderColor", "HUD Border color")), M.m<StyleEditor>(new ToolTip(_locFile.Get("Popup_HudBorderColor_Tip", "Change the border color used on the HUD"), 200f)), M.m<StyleEditor>((StyleEditor I) => I.Parameters.HudBorderColor.ToColor()), delegate (StyleEditor I, Color c)
            {
                // This is the last of the nine changers. HudBorderColor follows the same
                // write-then-flush order.
                I.Parameters.HudBorderColor = new Core.Types.Rgba(c);
                I.FlushIconSetParameterChanges();
            })
            {
                UseIntermediateUpdate = true
            });
        }

        /// <summary>
        /// Adds three size sliders and an Auto adjust toggle. Each slider's writer turns
        /// AutoAdjustMode Off, and each slider fades while AutoAdjustMode is On. Moving a slider by
        /// hand therefore clears the toggle and stops the fading.
        /// </summary>
        private void AdjustSizes()
        {
            CreateHeader(_locFile.Get("Header_UiSizeEditing", "UI Size editing"), new ToolTip(_locFile.Get("Header_UiSizeEditing_Tip", "Adjust the font size and HUD icon sizes.")), InsertPosition.OnCursor).SpaceAbove = 20;
            ScreenSegmentTable screenSegmentTable = CreateTableSegment(4, 2);
            screenSegmentTable.SqueezeTable = false;
            // The font range is 6 to 30. The fourth number here is 20, while the tooltip says the
            // UI was designed for size 14. AddInterpretter returns the slider typed as passed in,
            // so FadeOut can be set on it further down.
            SubjectiveFloatClampedWithBarFromMiddle<StyleEditor> fontSizeBar = screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 6f, 30f, 1f, 20f, M.m<StyleEditor>(I => I.FontSize), _locFile.Get("Bar_FontSize", "Font size {0}"), delegate (StyleEditor I, float f)
            {
                I.FontSize = (int)f;
                // Setting the mode to Off inside the writer means the toggle's reader,
                // AutoAdjustMode == On, reports false after any manual change.
                I.AutoAdjustMode = PlayerProfiles.AutoConfigureOptions.Off;
            }, new ToolTip(_locFile.Get("Bar_FontSize_Tip", "Change the font size across all user interfaces. The UI was designed for size 14."))));
            // The HUD icon size ranges from 20 to 80. The fourth number, 40, matches the default
            // in the tooltip. The value is stored in HudIconSize, although the label and keys call
            // it HUD text size.
            SubjectiveFloatClampedWithBarFromMiddle<StyleEditor> hudIconSizeBar = screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 20f, 80f, 1f, 40f, M.m<StyleEditor>(I => I.HudIconSize), _locFile.Get("Bar_HudTextSize", "HUD text size {0}"), delegate (StyleEditor I, float f)
            {
                I.HudIconSize = (int)f;
                I.AutoAdjustMode = PlayerProfiles.AutoConfigureOptions.Off;
            }, new ToolTip(_locFile.Get("Bar_HudTextSize_Tip", "Change the size of the smaller text icons on the HUD. 40 is the default size."))));
            // The HUD button size ranges from 20 to 80. The fourth number, 60, matches the default
            // in the tooltip.
            SubjectiveFloatClampedWithBarFromMiddle<StyleEditor> hudButtonSizeBar = screenSegmentTable.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<StyleEditor>.Quick(_focus, 20f, 80f, 1f, 60f, M.m<StyleEditor>(I => I.HudButtonSize), _locFile.Get("Bar_HudButtonSize", "HUD button size {0}"), delegate (StyleEditor I, float f)
            {
                I.HudButtonSize = (int)f;
                I.AutoAdjustMode = PlayerProfiles.AutoConfigureOptions.Off;
            }, new ToolTip(_locFile.Get("Bar_HudButtonSize_Tip", "Change the size of larger buttons on the HUD. 60 is the default size."))));
            // FadeOut is given a reader of the editor's mode, not a fixed value. Whether the bar
            // fades follows AutoAdjustMode each time it is read, so the three bars fade together
            // when the toggle is turned on.
            fontSizeBar.FadeOut = M.m<StyleEditor>(I => I.AutoAdjustMode == PlayerProfiles.AutoConfigureOptions.On);
            hudIconSizeBar.FadeOut = M.m<StyleEditor>(I => I.AutoAdjustMode == PlayerProfiles.AutoConfigureOptions.On);
            hudButtonSizeBar.FadeOut = M.m<StyleEditor>(I => I.AutoAdjustMode == PlayerProfiles.AutoConfigureOptions.On);
            // The toggle's writer maps true to On and false to Off. Its reader, the last argument,
            // compares the stored mode with On.
            screenSegmentTable.AddInterpretter(SubjectiveToggle<StyleEditor>.Quick(_focus, _locFile.Get("Toggle_AutoAdjust", "Auto adjust"), new ToolTip(_locFile.Get("Toggle_AutoAdjust_Tip", "Toggle if you want the game to automatically select font sizes and button sizes based on your screenresolution")), delegate (StyleEditor I, bool b)
            {
                // Only the two values On and Off are written from here. Any other
                // AutoConfigureOptions value that is stored reads as unchecked, because the reader
                // tests for equality with On.
                I.AutoAdjustMode = (b ? PlayerProfiles.AutoConfigureOptions.On : PlayerProfiles.AutoConfigureOptions.Off);
            }, I => I.AutoAdjustMode == PlayerProfiles.AutoConfigureOptions.On));
        }

        /// <summary>
        /// Adds three highlight drop-downs bound to UiOptions.ConnectedHighlights,
        /// WarningHighlights and SelectedHighlights. Their menus are local, so each call to this
        /// method builds new menus, unlike the background menu, which is kept in a field.
        /// </summary>
        private void ToggleHighlights()
        {
            CreateHeader(_locFile.Get("Header_HighlightingOptions", "Highlighting options"), new ToolTip(_locFile.Get("Header_HighlightingOptions_Tip", "Adjust the cyan / white / red / orange block highlighting preferences")), InsertPosition.OnCursor).SpaceAbove = 20;
            ScreenSegmentTable screenSegmentTable = CreateTableSegment(3, 3);
            screenSegmentTable.SqueezeTable = false;
            // Offers Off, BuildMode and Always, in that order.
            DropDownMenuAlt<PlayerProfiles.HighlightOption> connectedHighlightsMenu = new DropDownMenuAlt<PlayerProfiles.HighlightOption>(TextAnchor.MiddleCenter);
            connectedHighlightsMenu.SetItems(new[]
            {
                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_ConnectedHighlightingOff", "Connected highlighting OFF"),
                    ToolTip = _locFile.Get("DropDown_ConnectedHighlightingOff_Tip", "Don't display connected components in blue at any point"),
                    ObjectForAction = PlayerProfiles.HighlightOption.Off
                },

                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_ConnectedHighlightingBuildModeOnly", "Connected highlighting in BUILD MODE only"),
                    ToolTip = _locFile.Get("DropDown_ConnectedHighlightingBuildModeOnly_Tip", "Display connected components in blue in build mode only"),
                    ObjectForAction = PlayerProfiles.HighlightOption.BuildMode
                },

                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_ConnectedHighlightingAlways", "Connected highlighting ALWAYS"),
                    ToolTip = _locFile.Get("DropDown_ConnectedHighlightingAlways_Tip", "Display connected components in blue at all times"),
                    ObjectForAction = PlayerProfiles.HighlightOption.Always
                }
            });
            // The reader marks the item whose value equals ConnectedHighlights, and the writer
            // stores the picked value there.
            screenSegmentTable.AddInterpretter(new DropDown<StyleEditor, PlayerProfiles.HighlightOption>(_focus, connectedHighlightsMenu, (StyleEditor I, PlayerProfiles.HighlightOption o) => I.UiOptions.ConnectedHighlights == o, delegate (StyleEditor I, PlayerProfiles.HighlightOption o)
            {
                I.UiOptions.ConnectedHighlights = o;
            }));
            // Offers the same three HighlightOption values as the connected menu, with warning
            // texts.
            DropDownMenuAlt<PlayerProfiles.HighlightOption> warningHighlightsMenu = new DropDownMenuAlt<PlayerProfiles.HighlightOption>(TextAnchor.MiddleCenter);
            warningHighlightsMenu.SetItems(new[]
            {
                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_WarningHighlightingOff", "Warning highlighting OFF"),
                    ToolTip = _locFile.Get("DropDown_WarningHighlightingOff_Tip", "Don't display warnings in red/orange at any point"),
                    ObjectForAction = PlayerProfiles.HighlightOption.Off
                },

                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_WarningHighlightingsInBuildModeOnly", "Warning highlightings in BUILD MODE only"),
                    ToolTip = _locFile.Get("DropDown_WarningHighlightingsInBuildModeOnly_Tip", "Display warnings in red/orange in build mode only"),
                    ObjectForAction = PlayerProfiles.HighlightOption.BuildMode
                },

                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_WarningHighlightingAlways", "Warning highlighting ALWAYS"),
                    ToolTip = _locFile.Get("DropDown_WarningHighlightingAlways_Tip", "Display warnings in red/orange at all times"),
                    ObjectForAction = PlayerProfiles.HighlightOption.Always
                }
            });
            // Binds to WarningHighlights, using the same equality reader and plain writer as the
            // connected menu.
            screenSegmentTable.AddInterpretter(new DropDown<StyleEditor, PlayerProfiles.HighlightOption>(_focus, warningHighlightsMenu, (StyleEditor I, PlayerProfiles.HighlightOption o) => I.UiOptions.WarningHighlights == o, delegate (StyleEditor I, PlayerProfiles.HighlightOption o)
            {
                I.UiOptions.WarningHighlights = o;
            }));
            // This menu has only the Off and Always items, with no BuildMode item.
            DropDownMenuAlt<PlayerProfiles.HighlightOption> selectedHighlightsMenu = new DropDownMenuAlt<PlayerProfiles.HighlightOption>(TextAnchor.MiddleCenter);
            selectedHighlightsMenu.SetItems(new[]
            {
                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_SelectedHighlightingOff", "Selected highlighting OFF"),
                    ToolTip = _locFile.Get("DropDown_SelectedHighlightingOff_Tip", "Don't display selected block in white at any time"),
                    ObjectForAction = PlayerProfiles.HighlightOption.Off
                },

                new DropDownMenuAltItem<PlayerProfiles.HighlightOption>
                {
                    Name = _locFile.Get("DropDown_SelectedHighlightingAlways", "Selected highlighting ALWAYS"),
                    ToolTip = _locFile.Get("DropDown_SelectedHighlightingAlways_Tip", "Display selected block in white when possible"),
                    ObjectForAction = PlayerProfiles.HighlightOption.Always
                }
            });
            // If SelectedHighlights holds BuildMode, neither item's equality test returns true,
            // because only Off and Always are offered in this menu.
            screenSegmentTable.AddInterpretter(new DropDown<StyleEditor, PlayerProfiles.HighlightOption>(_focus, selectedHighlightsMenu, (StyleEditor I, PlayerProfiles.HighlightOption o) => I.UiOptions.SelectedHighlights == o, delegate (StyleEditor I, PlayerProfiles.HighlightOption o)
            {
                I.UiOptions.SelectedHighlights = o;
            }));
        }
    }
}
