/*
 * Shows a ProfileCollection as a four-column table of name, time, calls and total time, with a
 * filter slider and reset, new-profile and export buttons below it. Building the window resets
 * _row, then TableThis walks the profile hierarchy recursively and adds one row of four cells per
 * profile; _row caps how many rows are added. Each cell is shown only when VisibleProfile passes,
 * and that check reads the collection's minTimeFilter, so moving the slider hides or shows rows
 * without rebuilding them. The constructor switches P.Active on, and nothing here switches it off.
 */
using System.Text;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Tips;
using JetBrains.Annotations;
using SeltaVel.Profiling;
using SeltaVel.Profiling.ProfileTypes;
using SeltaVel.Profiling.ProfileTypes.Internal;
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using static SeltaVel.Ui.Consoles.Getters.M;

namespace Ui.Consoles.Examples
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class ProfilingUi : ConsoleUi<ProfileCollection>
    {
        public static ILocFile _locFile;

        static ProfilingUi()
        {
            _locFile = Loc.GetFile("UI_ProfilingUI");
        }

        /// <summary>
        /// The UI is refreshed every 5 (RefreshTime), which keeps the changing timing values
        /// current.
        /// </summary>
        protected override float RefreshTime => 5f;

        /// <summary>
        /// Counts the profiles added during one build; BuildInterface resets it so each rebuild
        /// starts again at zero.
        /// </summary>
        private int _row = 0;

        public ProfilingUi([NotNull] ProfileCollection focus) : base(focus)
        {
            P.Active = true; // turn on the profiler!!
        }

        /// <summary>
        /// Left empty, so closing this window does not set P.Active back to false.
        /// </summary>
        public override void OnDeactivateGui()
        {
        }

        public override void SetGuiSettings()
        {
            base.SetGuiSettings();
            GuiSettings.ApplyBlur = true;
        }

        protected override ConsoleWindow BuildInterface( string suggestedName = "" )
        {
            _row = 0;
            var window = NewWindow(0, _locFile.Get("WindowTitle", "Profiler"), WindowSizing.GetCentralHuge());
            window.DisplayTextPrompt = false;


            // Table capacity is 1000 rows, but TableThis stops adding after 200 profiles.
            ScreenSegmentTable screenSegment =window.Screen.CreateTableSegment(4, 1000);
            screenSegment.SqueezeTable = false;
            screenSegment.SetColumnHeadings(_locFile.Get("Header_Name", "Name"), _locFile.Get("Header_Time", "Time [ms]"), _locFile.Get("Header_Calls", "Calls [-]"), _locFile.Get("Header_Total", "Total [s]"));


            foreach (IProfile profile in _focus.Hierarchy.Profiles)
            {
                TableThis(screenSegment, profile, 0);
            }

            ScreenSegmentNewlineWhenYouWantIt screenSegmentNewlineWhenYouWantIt = window.Screen.CreateNewLineWhenYouWantItSegment();
            screenSegmentNewlineWhenYouWantIt.SpaceBelow = 30f;
            screenSegmentNewlineWhenYouWantIt.SpaceAbove = 30f;
            // The slider works in milliseconds from 0 to 500, while minTimeFilter is stored in
            // seconds: a slider value of 2.5 stores 0.0025, and reading it back multiplies by 1000
            // to show 2.5 again.
            screenSegmentNewlineWhenYouWantIt.AddInterpretter(SubjectiveFloatClamped<ProfileCollection>.Quick(_focus, 0f, 500f, 0.1f, m<ProfileCollection>(I => I.minTimeFilter * 1000f), _locFile.Get("Bar_FilterMs", "Filter {0}ms"), (I, f) => I.minTimeFilter = f / 1000f, _locFile.Get("Bar_FilterMs_Tip", "Hide entries with max time below this value")));
            screenSegmentNewlineWhenYouWantIt.NewLine();
            screenSegmentNewlineWhenYouWantIt.AddInterpretter(new SubjectiveButton<ProfileCollection>(_focus, m<ProfileCollection>(_locFile.Get("Button_Reset", "Reset")), m<ProfileCollection>(new ToolTip(_locFile.Get("Button_Reset_Tip", "Reset the profiles"), 200f)), null, I => I.ResetNow()));
            screenSegmentNewlineWhenYouWantIt.AddInterpretter(new SubjectiveButton<ProfileCollection>(_focus, m<ProfileCollection>(_locFile.Get("Button_NewProfile", "New profile")), m<ProfileCollection>(new ToolTip(_locFile.Get("Button_NewProfile_Tip", "Create a new profile collection"), 200f)), null, I =>
                {
                    // Opens a second profiler window on the newly created current profile next to
                    // this one, then spreads the open UIs evenly across the screen.
                    Entry.CreateNewProfile();
                    new ProfilingUi(Entry.CurrentProfile).ActivateGui(GuiActivateType.Add);

                    GuiDisplayer.GetSingleton().EvenOutUisAcrossTheScreen();
                }));
            screenSegmentNewlineWhenYouWantIt.AddInterpretter(new SubjectiveButton<ProfileCollection>(_focus, m<ProfileCollection>(_locFile.Get("Button_ExportProfile", "Export profile")), m<ProfileCollection>(new ToolTip(_locFile.Get("Button_ExportProfile_Tip", "Export the profile data as plain text copied to your system clipboard."), 200f)), null, I =>
                {
                    System.Text.StringBuilder stringBuilder = new StringBuilder();
                    // The export is built as text in the StringBuilder and then placed on the
                    // system clipboard.
                    Entry.Export(stringBuilder);
                    Aux.CopyToClipboard(stringBuilder.ToString());
                }));

            return window;
        }

        private void TableThis([NotNull] ScreenSegmentTable table, IProfile profile, int level)
        {
            // Skips null profiles and untimed profiles that were never called; returning here also
            // skips their children.
            if (profile == null || (profile.DisplayType == DisplayType.None && profile.Calls == 0)) return;

            // The counter rises before the cap check, so from the 201st profile on nothing is
            // added and nothing below it is visited.
            _row++;
            if (_row > 200)
                return;
            // One tab per depth level gives the indent: a profile at level 2 gets two tabs before
            // its name.
            var leadingString = "";
            for (int i = 0; i < level; i++)
            {
                leadingString += "\t";
            }

            // The name text is evaluated once; its colour is white when the profile was first
            // called on the main thread and red otherwise.
            table.AddInterpretter(new SubjectiveDisplay<IProfile>(profile, mEvalOnce<IProfile>(I => leadingString + profile.ProfileName), m<IProfile>(new ToolTip(_locFile.Get("Display_ProfileName_Tip", "The name of the profile"), 200f)))
            {
                Justify = new UnityEngine.TextAnchor?(UnityEngine.TextAnchor.MiddleLeft),
                TextColor = m<IProfile>(I => I.FirstCalledOnMainThread ? UnityEngine.Color.white : UnityEngine.Color.red),
                WrapText = false,
            }).SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
            // Only profiles with DisplayType None get timing cells; the others show dashes in
            // those columns.
            if (profile.DisplayType == DisplayType.None)
            {
                // Durations are held in seconds and multiplied by 1000 here to show milliseconds.
                table.AddInterpretter(new SubjectiveDisplay<IProfile>(profile, m<IProfile>(I => _locFile.Format("Display_MsMax", "{0}ms ({1}ms max)", Rounding.R3(profile.AverageCallDuration*1000f), Rounding.R3(profile.MaxCallDuration*1000f))), m<IProfile>(new ToolTip(_locFile.Get("Display_MsMax_Tip", "The time taken for the last call"), 200f)))
                {
                    Justify = new UnityEngine.TextAnchor?(UnityEngine.TextAnchor.MiddleLeft)
                }).SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
                table.AddInterpretter(new SubjectiveDisplay<IProfile>(profile, m<IProfile>(I => string.Format("{0}", (object) profile.Calls)), m<IProfile>(new ToolTip(_locFile.Get("Display_NumberOfCalls_Tip", "The number of calls"), 200f)))
                {
                    Justify = new UnityEngine.TextAnchor?(UnityEngine.TextAnchor.MiddleLeft)
                }).SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
                // The bar runs from 0 to 1 and shows TotalTime divided by RealTimeSinceReset: 1.5
                // s of total time over 30 s since reset gives a bar at 0.05 and a label of about
                // "1.5s (5%)".
                SubjectiveFloatClampedWithBar<IProfile> subjectiveFloatClampedWithBar = table.AddInterpretter(new SubjectiveFloatClampedWithBar<IProfile>(m<IProfile>(0f), m<IProfile>(1f), m<IProfile>(I => I.TotalTime/I.RealTimeSinceReset), m<IProfile>(0f), profile, m<IProfile>(I => _locFile.Format("Bar_TimePercentage", "{0}s ({1}%)", Rounding.R2(I.TotalTime), Rounding.R1(100f*I.TotalTime/I.RealTimeSinceReset))), null, null, m<IProfile>(new ToolTip(_locFile.Get("Bar_TimePercentage_Tip", "The total time, and the fraction of time for all code"), 200f))));
                subjectiveFloatClampedWithBar.DisplayTextBox = false;
                subjectiveFloatClampedWithBar.SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
            }
            else
            {
                // Three dash cells fill the remaining columns, so every profile takes exactly one
                // four-cell row and the columns stay aligned.
                table.AddInterpretter(StringDisplay.Quick("-")).SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
                table.AddInterpretter(StringDisplay.Quick("-")).SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
                table.AddInterpretter(StringDisplay.Quick("-")).SetConditionalDisplayFunction(() => VisibleProfile(profile, level));
            }

            IWithHierarchy withHierarchy;
            // Only profiles that have their own hierarchy are descended into, and only while level
            // is below 20, so at most 21 levels are listed.
            if ((withHierarchy = profile as IWithHierarchy) == null || level >= 20) return;

            foreach (var child in withHierarchy.Hierarchy.Profiles)
            {
                TableThis(table, child, level + 1);
            }
        }

        /// <summary>
        /// A timed profile is visible when its maximum call duration reaches the filter. Any other
        /// profile is visible only when it has a hierarchy, is above the depth limit, and at least
        /// one direct child is timed and passes the filter. Matches deeper down are not checked, so
        /// a group whose only slow entries are grandchildren is hidden. For example, with a 1 ms
        /// filter, a child whose maximum is 0.0005 s does not count.
        /// </summary>
        private bool VisibleProfile(IProfile profile, int level)
        {
            if (profile.DisplayType == DisplayType.None)
                return profile.MaxCallDuration >= _focus.minTimeFilter;

            IWithHierarchy withHierarchy;
            if (!((withHierarchy = profile as IWithHierarchy) != null && level < 20)) return false;
            foreach (IProfile child in withHierarchy.Hierarchy.Profiles)
            {
                if (child.DisplayType == DisplayType.None && child.MaxCallDuration >= _focus.minTimeFilter)
                    return true;
            }
            return false;
        }
    }
}
