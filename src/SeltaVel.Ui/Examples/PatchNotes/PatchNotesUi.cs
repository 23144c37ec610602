/*
 * Builds a centred, blurred patch-notes window around a ConfigurationManagement object that holds
 * the change list and its filters. Four change-type toggles, one toggle per version and one per
 * tag all write filters into that shared object and then call TriggerRebuild. The change table
 * below them is filled from GetSelected only while the interface is being built, so a new filter
 * shows up only once the window is built again. A button at the bottom asks the same object to
 * copy its selected changes to the clipboard.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Core.ChangeControl;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Examples.PatchNotes
{
    /// <summary>
    /// The generic argument is the object that every toggle and button here reads from and writes
    /// to, held in _focus.
    /// </summary>
    public class PatchNotesUi : ConsoleUi<ConfigurationManagement>
    {
        /// <summary>
        /// Shared by every instance; each label and tooltip in the window is looked up from this
        /// file by key, with default text given inline.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("UI_PatchNotesUI");


        /// <summary>
        /// Calls the base first so its settings are in place, then turns blur on for this window.
        /// </summary>
        public override void SetGuiSettings()
        {
            base.SetGuiSettings();
            GuiSettings.ApplyBlur = true;
        }


        /// <summary>
        /// Puts the focus into its default state before BuildInterface first reads its filters.
        /// </summary>
        public PatchNotesUi(ConfigurationManagement focus) : base(focus)
        {
            _focus.SetDefaults();
        }


        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            // The window is sized from the central fractions 0.9 and 0.75 of the screen.
            ConsoleWindow focusWindow = NewWindow(0, _locFile.Get("WindowTitle", "Patch notes"), WindowSizing.GetSizeCentral(0.9f, 0.75f));

            // The window is driven only by toggles and a button, so the text prompt is turned off.
            focusWindow.DisplayTextPrompt = false;
            // The three filter tables are created empty here and filled below; the type table is
            // sized 4 by 1 for the four type toggles.
            ScreenSegmentTable versionTable = focusWindow.Screen.CreateTableSegment(10, 10);
            ScreenSegmentTable tagTable = focusWindow.Screen.CreateTableSegment(10, 10);
            ScreenSegmentTable typeTable = focusWindow.Screen.CreateTableSegment(4, 1);

            // Left click sets this type's filter to the toggle's new value and then rebuilds; the
            // getter reads the same filter back, so the toggle shows the stored state after the
            // rebuild.
            SubjectiveToggle<ConfigurationManagement> addToggle = SubjectiveToggle<ConfigurationManagement>.Quick(
                _focus, _locFile.Get("Toggle_Add", "Add"), new ToolTip(_locFile.Get(
                        "Toggle_Add_Tip", "Show additions of new content.")), delegate(ConfigurationManagement I, bool b)
                {
                    I.SetTypeFilter(ChangeType.Addition, b);
                    TriggerRebuild();
                }, (ConfigurationManagement I) => I.GetTypefilter(ChangeType.Addition));

            SubjectiveToggle<ConfigurationManagement> changeToggle = SubjectiveToggle<ConfigurationManagement>.Quick(
                _focus, _locFile.Get("Toggle_Change", "Change"), new ToolTip(_locFile.Get(
                        "Toggle_Tip", "Show balancing changes and mechanic changes.")), delegate(ConfigurationManagement I, bool b)
                {
                    I.SetTypeFilter(ChangeType.Change, b);
                    TriggerRebuild();
                }, (ConfigurationManagement I) => I.GetTypefilter(ChangeType.Change));
            SubjectiveToggle<ConfigurationManagement> fixToggle = SubjectiveToggle<ConfigurationManagement>.Quick(
                _focus, _locFile.Get("Toggle_Fix", "Fix"), new ToolTip(_locFile.Get(
                        "Toggle_Fix_Tip", "Show bug fixes.")), delegate(ConfigurationManagement I, bool b)
                {
                    I.SetTypeFilter(ChangeType.Fix, b);
                    TriggerRebuild();
                }, (ConfigurationManagement I) => I.GetTypefilter(ChangeType.Fix));
            SubjectiveToggle<ConfigurationManagement> removeToggle = SubjectiveToggle<ConfigurationManagement>.Quick(
                _focus, _locFile.Get("Toggle_Remove", "Remove"),
                new ToolTip(_locFile.Get("Toggle_Remove_Tip", "Show depreciated or removed features.")),
                delegate(ConfigurationManagement I, bool b)
                {
                    I.SetTypeFilter(ChangeType.Removal, b);
                    TriggerRebuild();
                }, (ConfigurationManagement I) => I.GetTypefilter(ChangeType.Removal));

            // Right click passes an extra true flag to SetTypeFilter; it goes through _focus,
            // which is the same object the toggle was built on and so matches I.
            addToggle.fnEffectRightClick = delegate(ConfigurationManagement I, bool b)
            {
                _focus.SetTypeFilter(ChangeType.Addition, b, true);
                TriggerRebuild();
            };
            changeToggle.fnEffectRightClick = delegate(ConfigurationManagement I, bool b)
            {
                _focus.SetTypeFilter(ChangeType.Change, b, true);
                TriggerRebuild();
            };
            fixToggle.fnEffectRightClick = delegate(ConfigurationManagement I, bool b)
            {
                _focus.SetTypeFilter(ChangeType.Fix, b, true);
                TriggerRebuild();
            };
            removeToggle.fnEffectRightClick = delegate(ConfigurationManagement I, bool b)
            {
                _focus.SetTypeFilter(ChangeType.Removal, b, true);
                TriggerRebuild();
            };
            typeTable.AddInterpretter(addToggle);
            typeTable.AddInterpretter(changeToggle);
            typeTable.AddInterpretter(fixToggle);
            typeTable.AddInterpretter(removeToggle);
            // One toggle per entry from GetVersions; each rebuild runs this loop again, so the
            // version list is read afresh on every build.
            List<V> versions = _focus.GetVersions();
            foreach (V version in versions)
            {
                SubjectiveToggle<V> versionToggle = SubjectiveToggle<V>.Quick(version,
                                version.ToString(), new ToolTip(_locFile.Get("Toggle_DisplayChangesFromVersion_Tip",
                                    "Toggle the display of changes from this version. Right click to show just this version.")),
                                delegate(V I, bool b) { _focus.SetVersionfilter(I, b); TriggerRebuild(); },
                                (V I) => _focus.GetVersionFilter(I));
                // The true flag is the right-click path that the tooltip describes as showing just
                // this version.
                versionToggle.fnEffectRightClick = (V I, bool b) => { _focus.SetVersionfilter(I, b, true); TriggerRebuild(); };
                versionTable.AddInterpretter(versionToggle);
            }


            // Tags follow the same pattern as versions; the tooltip describes their right click as
            // disabling all other tags.
            List<string> tags = _focus.GetTags();
            foreach (string tag in tags)
            {
                SubjectiveToggle<string> tagToggle = SubjectiveToggle<string>.Quick(tag,
                                tag, new ToolTip(_locFile.Get("Toggle_ToggleDisplayOfTag_Tip", "Toggle the display of this change type tag. Right click to disable all other tags.")),
                                delegate(string I, bool b) { _focus.SetTagFilter(I, b); TriggerRebuild(); },
                                (string I) => _focus.GetTagFilter(I));
                tagToggle.fnEffectRightClick = (string I, bool b) => { _focus.SetTagFilter(I, b, true); TriggerRebuild(); };
                tagTable.AddInterpretter(tagToggle);
            }

            // Snapshot of the changes that pass the current filters; it is not read again until
            // the next build, which is why every filter callback calls TriggerRebuild.
            List<Change> selected = _focus.GetSelected();
            // Five columns match the five headings; with row order, each change's five displays
            // fill one row in the order Version, Date, Type, Component, Description.
            ScreenSegmentTable changeTable = focusWindow.Screen.CreateTableSegment(5, 250);
            changeTable.SqueezeTable = true;
            changeTable.SetColumnHeadings(
                _locFile.Get("Header_Version", "Version"),
                _locFile.Get("Header_Date", "Date"),
                _locFile.Get("Header_Type", "Type"),
                _locFile.Get("Header_Component", "Component"),
                _locFile.Get("Header_Description", "Description"));
            changeTable.BackgroundStyleWhereApplicable = _s.Segments.OptionalSegmentDarkBackground.Style;
            changeTable.eTableOrder = ScreenSegmentTable.TableOrder.Rows;
            foreach (Change change in selected)
            {
                // Version, date, type and component each take 0.1 of the width without wrapping,
                // and the description takes 0.4 and wraps, so a row spans 0.8 of the width in
                // total.
                SubjectiveDisplay<Change> display = changeTable.AddInterpretter(SubjectiveDisplay<Change>.Quick(change, M.m<Change>(delegate (Change I) { return I.Version.ToString(); }),
                            _locFile.Get("Display_VersionOfChange_Tip", "The version this change was released in")));
                display.WrapText = false;
                display.PrescribedWidth = new FractionalSizing(0.1f, Dimension.Width);
                display = changeTable.AddInterpretter(SubjectiveDisplay<Change>.Quick(change, M.m<Change>((Change I) => I.DateOfRelease.ToShortDateString()),
                            _locFile.Get("Display_DateOfRelease_Tip", "The date of release of this version")));
                display.WrapText = false;
                display.PrescribedWidth = new FractionalSizing(0.1f, Dimension.Width);
                display = changeTable.AddInterpretter(SubjectiveDisplay<Change>.Quick(change, M.m<Change>(delegate (Change I) { return I.Type.ToString(); }),
                            _locFile.Get("Display_TypeOfChange_Tip", "The type of change")));
                display.WrapText = false;
                display.PrescribedWidth = new FractionalSizing(0.1f, Dimension.Width);
                display = changeTable.AddInterpretter(SubjectiveDisplay<Change>.Quick(change, M.m<Change>((Change I) => I.Tag),
                            _locFile.Get("Display_ComponentChanged_Tip", "The component which has been changed")));
                display.WrapText = false;
                display.PrescribedWidth = new FractionalSizing(0.1f, Dimension.Width);
                // The description cell uses the constructor instead of Quick, so that its tooltip
                // is the change's own description rather than a fixed localised string.
                display = changeTable.AddInterpretter(new SubjectiveDisplay<Change>(change, M.mEvalOnce<Change>((Change I) => I.Description.ToString()),
                        M.mEvalOnce<Change>((Change I) => new ToolTip(I.Description))));
                display.WrapText = true;
                display.Justify = TextAnchor.MiddleLeft;
                display.PrescribedWidth = new FractionalSizing(0.4f, Dimension.Width);
            }

            // A space separates the change table from the button row.
            focusWindow.Screen.CreateSpace();
            ScreenSegmentStandardHorizontal buttons = focusWindow.Screen.CreateStandardHorizontalSegment();
            buttons.SqueezeSides = true;
            buttons.AddInterpretter(SubjectiveButton<ConfigurationManagement>.Quick(_focus,
                _locFile.Get("Button_SaveToSystemClipboard", "Save to system clipboard"), new ToolTip(_locFile.Get(
                    "Button_SaveToSystemClipboard_Tip",
                    "Print the results listed above to the system clipboard so that you can, for example, discuss them in a forum post")),
                delegate (ConfigurationManagement I)
                {
                    // Copies the object's selected changes, the same set that GetSelected supplied
                    // to the table above.
                    I.PrintSelectedToClipboard();
                }));
            return focusWindow;
        }
    }
}
