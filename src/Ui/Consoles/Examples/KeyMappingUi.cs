/*
 * Builds a key-remapping screen over an IKeyMap<T>: a description line, then for each category
 * that has inputs a heading and a three-column table with one button per input, then a row with
 * reset and revert buttons. Clicking an input button opens a key-binder popup, and the captured
 * key and modifier go to MapKey; left mouse click and Escape first go through a yes/no
 * confirmation. The key map's backup is cleared when the screen is built and taken lazily by the
 * first binder or reset action. The hasBackup flag keeps that to a single backup, which Revert
 * changes goes back to.
 */
using SeltaVel.Core;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Tips;
using JetBrains.Annotations;
using SeltaVel.Localisation;
using static SeltaVel.Ui.Consoles.Getters.M;

namespace Ui.Consoles.Examples
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class KeyMappingUi<T> : SuperScreen<IKeyMap<T>> where T : struct, System.IConvertible
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type T, so the static constructor
        /// loads this file and sets timeout separately for each T used.
        /// </summary>
        public static ILocFile _locFile;
        /// <summary>
        /// Set to 10 by the static constructor and passed to every key-binder popup; changing it
        /// affects later popups for this T.
        /// </summary>
        public static float timeout;
        private readonly int _numberOfOptions;
        private readonly System.Func<int, T> _converter;

        static KeyMappingUi()
        {
            timeout = 10f;
            _locFile = Loc.GetFile("Options_Keys");
        }

        /// <summary>
        /// Set on the first binder or reset action and never cleared, so later edits on this screen
        /// do not overwrite the backup taken before the first one.
        /// </summary>
        private bool hasBackup = false;

        public KeyMappingUi(ConsoleWindow window, [NotNull] IKeyMap<T> focus, int numberOfOptions, System.Func<int, T> converter) : base(window, focus)
        {
            _numberOfOptions = numberOfOptions;
            _converter = converter;
            Name = new Content(_locFile.Get("SpecialName", "Key mapping"), new ToolTip(_locFile.Get("SpecialDescription", "Change the key mapping"), 200f));
            // Dropping any earlier backup makes the lazy backup below start from the state at the
            // time this screen was opened.
            focus.ClearBackup();
        }

        public override bool DisableTabChangeHotKeys => true;

        public override void Build()
        {
            ScreenSegmentStandard screenSegmentStandard = CreateStandardSegment(InsertPosition.OnCursor);
            screenSegmentStandard.AddInterpretter(StringDisplay.Quick(_locFile.Get("Tab_Description", "Here is a list of all of the keys in the game. Hover your mouse over a item and press a key or click a mouse button to change the mapping.")));

            foreach (string category in _focus.GetAllCategories())
            {
                var inputs = _focus.GetInputsInCategory(category);
                // Categories whose input list is null or empty get no heading and no table.
                if (inputs != null && inputs.Count > 0)
                {
                    var segment = CreateStandardSegment(InsertPosition.OnCursor);
                    segment.SpaceAbove = 20f;
                    segment.AddInterpretter(StringDisplay.Quick(category));
                    // The row count is the number of inputs, which is more than the three-column
                    // table needs, since the buttons fill it three per row.
                    var tableSegment = CreateTableSegment(3, inputs.Count);
                    tableSegment.SqueezeTable = false;
                    tableSegment.SpaceBelow = 20f;
                    foreach (var input in inputs)
                    {
                        // Label and tooltip are passed as functions of the key map rather than
                        // fixed strings.
                        tableSegment.AddInterpretter(new SubjectiveButton<IKeyMap<T>>(
                            _focus, m<IKeyMap<T>>(I => I.DescribeKeyInput(input)),
                            m<IKeyMap<T>>(I => (IToolTip) new ToolTip(I.GetRemappingTip(input), 200f)),
                            null, I =>
                                {
                                    if (!hasBackup)
                                    {
                                        hasBackup = true;
                                        _focus.Backup();
                                    }
                                    // The "<<" and ">>" markers are removed from the input
                                    // description before it becomes the popup title.
                                    GuiPopUp.Instance.Add(new PopupKeyBinder(I.DescribeKeyInput(input).Replace("<<", "").Replace(">>", ""), I.GetRemappingTip(input), timeout, (key, mod) =>
                                    {
                                        // These two keys are not mapped straight away; a second
                                        // popup asks first, and answering No leaves the mapping
                                        // unchanged.
                                        if (key == UnityEngine.KeyCode.Mouse0 || key == UnityEngine.KeyCode.Escape)
                                        {
                                            GuiPopUp.Instance.Add(new PopupConfirmation(_locFile.Get("Popup_Title", "Confirmation"),
                                                _locFile.Format("Popup_Question", "Do you want to assign <<{0}>> to {1}? This operation may cause undesirable behaviour", UnityKeyDescriptions.Convert(key), I.DescribeKeyInput(input)),
                                                x =>
                                                {
                                                    if (x)
                                                        I.MapKey(input, key, mod);
                                                }, "Yes", "No"));
                                        }
                                        else
                                        {
                                            // Any other captured key is mapped at once, with no
                                            // confirmation.
                                            I.MapKey(input, key, mod);
                                        }
                                    }, null));
                                }));
                    }
                }
            }

            var screenSegmentStandardHorizontal = CreateStandardHorizontalSegment();
            screenSegmentStandardHorizontal.AddInterpretter(new SubjectiveButton<IKeyMap<T>>(
                _focus, m<IKeyMap<T>>(_locFile.Get("Button_ResetToDefaults", "Reset to defaults")),
                m<IKeyMap<T>>(new ToolTip(_locFile.Get("Button_ResetToDefaults_Tip", "Reset all to defaults"), 200f)),
                m<IKeyMap<T>>(_locFile.Get("Button_ResetTheDefaults", "Reset the defaults")),
                I =>
                    {
                        // Same guard as the input buttons, so a reset can also be undone by Revert
                        // changes.
                        if (!hasBackup)
                        {
                            hasBackup = true;
                            _focus.Backup();
                        }
                        I.ResetToDefaults();
                    }, "reset"));
            // hasBackup stays true after a revert, so further edits and reverts still go back to
            // the state before the first edit.
            screenSegmentStandardHorizontal.AddInterpretter(Button.Quick(_locFile.Get("Button_RevertChanges", "Revert changes"), _locFile.Get("Button_RevertChanges_Tip", "Revert changes made after you opened this window"), () => _focus.RevertToLastBackup()));


        }
    }
}
