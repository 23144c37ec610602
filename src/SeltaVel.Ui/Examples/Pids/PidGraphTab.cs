/*
 * Builds a console tab that lets a user pick a VariableControllerMaster's controller type, tune a
 * fake set point, the set-point sliders and the PID terms, and watch a live graph of the
 * controller. Build lays out the segments from top to bottom in call order. Each type-specific
 * table is shown only while the controller's Type matches it. FixedUpdateWhenActive samples the
 * controller in use into four 1000-entry circular buffers on each fixed step. UpdateWhenActive
 * rebuilds the graph's key, title and tooltip every call, plots the buffers only when active, and
 * needs Build to have run first because Build creates the graph.
 */
using System.Text;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Control;
using SeltaVel.Core.Help;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Pids
{
    /// <summary>
    /// A screen whose subject is one VariableControllerMaster, held in _focus; every interpretter
    /// below reads and writes that same object.
    /// </summary>
    public class PidGraphTab : SuperScreen<VariableControllerMaster>
    {
        /// <summary>
        /// Every on-screen string is fetched from this file by key, with the English text passed as
        /// the value to use when the key has no entry.
        /// </summary>
        public static Localisation.Runtime.FileManagers.Files.ILocFile _locFile;

        /// <summary>
        /// A static constructor runs once, before the type is first used, so all tabs share one
        /// loaded file.
        /// </summary>
        static PidGraphTab()
        {
            _locFile = Loc.GetFile("UI_PIDs_PIDGraphTab");
        }

        public PidGraphTab(ConsoleWindow window, VariableControllerMaster focus) : base(window, focus)
        {
            // The tab label carries a tooltip 200 wide and the identifier "pid".
            Name = new Content(_locFile.Get("Tab_Pid", "PID", true), new ToolTip(_locFile.Get("Tab_Pid_Tip", "Adjust the settings of the PID controller and view the graphs", true), 200f), "pid");
        }


        /// <summary>
        /// The call order is the top-to-bottom layout of the tab. Graph must stay in this sequence
        /// because it assigns _graph, which UpdateWhenActive dereferences.
        /// </summary>
        public override void Build()
        {
            ModeSelector();
            FakeSetPoint();
            SetPointAdjustment();
            PidSpecificOptions();
            NoneSpecificOptions();
            DefaultSpecificOptions();
            Graph();
        }

        /// <summary>
        /// Gap placed below, and for the type selector also above, each settings section.
        /// </summary>
        private float _spacing = 10;

        private void Graph()
        {
            // Leaves room above the graph before it is created.
            CreateSpace(60);
            // The plots below place points at x positions from 0 to about 1000. They divide set
            // point and process values by MaximumOfFakeSetPoint, so those values land in the -1 to
            // 1 band.
            _graph = CreateGraphSegment(new Vector2(0, 1000), new Vector2(-1, 1));
            // Picks one of four texts: saturated or not, crossed with set point in use or not.
            // Each number is shown with two decimals, so a control value of 0.4567 reads "0.46".
            var outputDisplay = new SubjectiveDisplay<VariableControllerMaster>(_focus, M.m<VariableControllerMaster>(I =>
            {
                if (I.LastControlVariableSaturated)
                {
                    if (UsingSetPoint)
                        return
                            _locFile.Format("Display_Output_Saturated", "Output saturated ({0}). Set point {1}. Current value {2}.",
                                I.LastControlVariable.ToString("0.00"),
                                I.LastSetPoint.ToString("0.00"),
                                I.LastProcessVariable.ToString("0.00"));
                    // With no recent non-zero set point, the process variable is shown as the
                    // error. This is because the error equals the process variable when the set
                    // point is zero.
                    return
                        _locFile.Format("Display_Output_Saturated_NoSetPoint", "Output saturated ({0}). Error {1}.",
                            I.LastControlVariable.ToString("0.00"),
                            I.LastProcessVariable.ToString("0.00"));
                }
                if (UsingSetPoint)
                    return
                        _locFile.Format("Display_Output_Normal", "Output is {0}. Set point {1}. Current value {2}.",
                            (I.LastControlVariable).ToString("0.00"),
                            I.LastSetPoint.ToString("0.00"),
                            I.LastProcessVariable.ToString("0.00"));
                return
                    _locFile.Format("Display_Output_Error", "Output is {0}. Error {1}.",
                        I.LastControlVariable.ToString("0.00"),
                        I.LastProcessVariable.ToString("0.00"));
            }),
                M.m<VariableControllerMaster>(new ToolTip(_locFile.Get("Display_Output_Tip", "Displays the output (control value) and warns when the output is saturated (-100% or +100%). If the output is saturated then consider reducing the gain.", true), 200f))
            );
            // Adds the display at the cursor position, so it sits directly after the graph.
            var segment = CreateStandardSegment(InsertPosition.OnCursor);
            segment.AddInterpretter(outputDisplay);
        }

        private void DefaultSpecificOptions()
        {
            // One-cell table holding the single Default-mode slider. SqueezeTable is off, as it is
            // for the other two mode tables.
            var table = CreateTableSegment(1, 1);
            table.SqueezeTable = false;
            // The lambda is re-evaluated, so the table appears and disappears as the controller
            // type changes, without a rebuild.
            table.SetConditionalDisplay(() => _focus.Type == VariableControllerType.Default);
            table.SpaceBelow = _spacing;
            table.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            table.NameWhereApplicable = _locFile.Get("Table_DefaultMode", "'Default mode' settings", true);
            // Quick.Slider binds to the property named "InterpWidth" on the Default controller
            // object by its string name, so renaming that property breaks the binding.
            table.AddInterpretter(Quick.Slider(_focus.Default, I => "InterpWidth"));
        }

        private void NoneSpecificOptions()
        {
            var table = CreateTableSegment(1, 1);
            table.SqueezeTable = false;
            table.SetConditionalDisplay(() => _focus.Type == VariableControllerType.None);
            table.SpaceBelow = _spacing;
            table.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            table.NameWhereApplicable = _locFile.Get("Table_NoneMode", "'None mode' settings", true);
            // Slider centred on its middle, bound by name to the "ControlVariable" property of the
            // controller behind _focus.Null.
            table.AddInterpretter(Quick.SliderFromMiddle(_focus.Null, I => "ControlVariable"));
        }

        private void PidSpecificOptions()
        {
            // Five-row table for the PID-only controls, shown only while Type is Pid.
            var table = CreateTableSegment(1, 5);
            table.SqueezeTable = false;
            table.SetConditionalDisplay(() => _focus.Type == VariableControllerType.Pid);
            table.SpaceBelow = _spacing;
            table.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            table.NameWhereApplicable = _locFile.Get("Table_PidModeSettings", "PID mode settings", true);
            // Gain slider clamped to 0 to 1 in steps of 0.001. Its label appends the current kP
            // value after the "Gain" text.
            var gainBar = table.AddInterpretter(
                new SubjectiveFloatClampedWithBar<VariableControllerMaster>(
                    M.m<VariableControllerMaster>(0f),
                    M.m<VariableControllerMaster>(1f),
                    M.m<VariableControllerMaster>(I => I.Pid.kP),
                    M.m<VariableControllerMaster>(0.001f),
                    _focus, M.m<VariableControllerMaster>(I => _locFile.Get("Bar_Gain", "<<Gain>>: ", true) + I.Pid.kP),
                    (I, f) =>
                    {
                        // Writes are dropped while PidAvailability is not Okay, so dragging the
                        // bar then has no effect on kP.
                        if (I.PidAvailability.Okay) I.Pid.kP.Us = f;
                    }, (I, f) => _locFile.Format("Bar_Gain_Desc", "Set the gain o0 the PID to {0}", f),
                    M.m<VariableControllerMaster>(new ToolTip(_locFile.Get("Bar_Gain_Tip", "Adjust the gain of the PID. Start low and only increase if necessary.", true), 200f)),
                    "Gain"
                )
            );
            // Greys out the bar under the same condition that blocks its writes.
            gainBar.FadeOut = M.m<VariableControllerMaster>(I => !I.PidAvailability.Okay);
            // Integral-time slider from 0.1 to 250 in steps of 0.1. The label prints one decimal
            // plus " s" below 250, and "off" at 250. For example, 12.34 reads "12.3 s".
            var integralBar = table.AddInterpretter(
                new SubjectiveFloatClampedWithBar<VariableControllerMaster>(
                    M.m<VariableControllerMaster>(0.1f),
                    M.m<VariableControllerMaster>(250),
                    M.m<VariableControllerMaster>(I => I.Pid.kI),
                    M.m<VariableControllerMaster>(0.1f),
                    _focus, M.m<VariableControllerMaster>(I => "<<Integral>> time " +
                                                   (I.Pid.kI < 250 ? Rounding.R1(I.Pid.kI) + " s" : "off")), (I, f) =>
                    {
                        // Writes to kI are guarded by availability, in the same way as the gain.
                        if (I.PidAvailability.Okay) I.Pid.kI.Us = f;
                    }, (I, f) => _locFile.Format("Bar_IntegralTime_Desc", "Set the integral cancellation time o0 the PID to {0}", f),
                    M.m<VariableControllerMaster>(
                        new ToolTip(_locFile.Get("Bar_IntegralTime_Tip", "Adjust the integral cancellation time of the PID. To cancel the integral term make this number high. If this number is low then the integral will become very important.", true), 200f)),
                    "Integral"
                )
            );
            // Fades the integral bar whenever its writes would be ignored.
            integralBar.FadeOut = M.m<VariableControllerMaster>(I => !I.PidAvailability.Okay);
            // Derivative-time slider from 0 to 10 in steps of 0.1. The label rounds through
            // Rounding.R2.
            var derivativeBar = table.AddInterpretter(
                new SubjectiveFloatClampedWithBar<VariableControllerMaster>(
                    M.m<VariableControllerMaster>(0f),
                    M.m<VariableControllerMaster>(10f), M.m<VariableControllerMaster>(I => I.Pid.kD),
                    M.m<VariableControllerMaster>(0.1f),
                    _focus, M.m<VariableControllerMaster>(I =>
                         _locFile.Format("Bar_DerivativeTime", "<<Derivative>> time {0} s", Rounding.R2(I.Pid.kD))), (I, f) =>
                    {
                        // Writes to kD are guarded by availability, in the same way as the other
                        // two terms.
                        if (I.PidAvailability.Okay) I.Pid.kD.Us = f;
                    }, (I, f) => _locFile.Format("Bar_DerivativeTime_Desc", "Set the derivative prediction time o0 the PID to {0}", f),
                    M.m<VariableControllerMaster>(
                        new ToolTip(_locFile.Get("Bar_DerivativeTime_Tip", "Adjust the derivative prediction time of the PID. Set this term very low to ignore it.", true), 200f)),
                    "Derivative"
                )
            );
            // Only the derivative bar is given a ToolTipCode, here "kD".
            derivativeBar.ToolTipCode = "kD";
            // Fades the derivative bar under the same availability check as the other bars.
            derivativeBar.FadeOut = M.m<VariableControllerMaster>(I => !I.PidAvailability.Okay);
            // Reports whether PID components are assigned. The text wraps and turns red while
            // availability is not Okay, and is white otherwise.
            var availabilityDisplay = new SubjectiveDisplay<VariableControllerMaster>(_focus,
                M.m<VariableControllerMaster>(I =>
            {
                if (I.PidAvailability.Okay)
                    return _locFile.Get("Display_ToUseThisPidOption", "You have the necessary components to be able to use this PID option.", true);
                return _locFile.Get("Display_NecessaryComponents_DontHave", "You need to assign components to this control module in order to be able to use the PID option. Reverting to the default controller until fixed.", true);
            }),
                M.m<VariableControllerMaster>(new ToolTip(
                    _locFile.Get("Display_NecessaryComponents_Tip", "If you don't have AI PID blocks assigned you won't be able to use the PID controller option", true), 200))
            ) {WrapText = true, TextColor = M.m<VariableControllerMaster>(I => I.PidAvailability.Okay ? Color.white : Color.red)};
            // Adds the availability message as the last row of the PID table.
            table.AddInterpretter(availabilityDisplay);
        }

        private void FakeSetPoint()
        {
            // Horizontal segment holding the fake-set-point toggle and, next to it, its value bar.
            var segment = CreateStandardHorizontalSegment();
            segment.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            segment.NameWhereApplicable = _locFile.Get("Section_FakeSetPointAdjustment", "Fake set point adjustment", true);
            segment.SpaceBelow = _spacing;
            // The toggle writes FakeSetPointInUse directly. Its description text depends on
            // whether the new value b enables or disables the fake set point.
            var fakeSetPointToggle = segment.AddInterpretter(new SubjectiveToggle<VariableControllerMaster>(
                _focus,
                M.m<VariableControllerMaster>(_locFile.Get("Toggle_EnableFakeSetPoint", "Enable fake set point", true)),
                M.m<VariableControllerMaster>(
                    new ToolTip(_locFile.Get("Toggle_EnableFakeSetPoint_Tip", "Create a fake set point so that you can, for example, have your vehicle drive at an elevation of 5 degrees rather than 0 degrees.", true), 200f)),
                (I, b) => I.FakeSetPointInUse.Us = b,
                (I, b) => b ? _locFile.Get("Toggle_EnableFakeSetPoint_Enable", "Enable the fake set point", true) : _locFile.Get("Toggle_EnableFakeSetPoint_Disable", "Disable the fake set point", true),
                I => I.FakeSetPointInUse,
                "fake"));
            // The range and step come from the controller's own MinimumOfFakeSetPoint,
            // MaximumOfFakeSetPoint and IncrementOfFakeSetPoint, so they follow the controller
            // rather than fixed numbers here. The label shows three decimals.
            var fakeSetPointBar = segment.AddInterpretter(new SubjectiveFloatClampedWithBar<VariableControllerMaster>(
                M.m<VariableControllerMaster>(I => I.MinimumOfFakeSetPoint),
                M.m<VariableControllerMaster>(I => I.MaximumOfFakeSetPoint),
                M.m<VariableControllerMaster>(I => I.FakeSetPoint),
                M.m<VariableControllerMaster>(I => I.IncrementOfFakeSetPoint),
                _focus,
                M.m<VariableControllerMaster>(I => _locFile.Format("Bar_FakeSetPoint", "<<Fake>> set point: {0}", I.FakeSetPoint.Us.ToString("0.000"))),
                (I, f) => I.FakeSetPoint.Us = f,
                (I, f) => _locFile.Format("Bar_FakeSetPoint_Desc", "Change fake set point from {0} to {1}", I.FakeSetPoint, f),
                M.m<VariableControllerMaster>(new ToolTip(_locFile.Get("Bar_FakeSetPoint_Tip", "Change the fake set point", true), 200f)),
                "fake"));
            // The bar is shown only while the toggle is on. It is hidden, not cleared, so
            // FakeSetPoint keeps its value while the fake set point is off.
            fakeSetPointBar.SetConditionalDisplayFunction(() => _focus.FakeSetPointInUse);
        }

        private void SetPointAdjustment()
        {
            var segment = CreateStandardHorizontalSegment();
            segment.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            segment.NameWhereApplicable = _locFile.Get("Section_SetPointAdjustment", "Set point adjustment", true);
            segment.SpaceBelow = _spacing;
            // Both sliders bind by property-name string on the master itself, through
            // SliderFromMiddle.
            var setPointAdjustSlider = segment.AddInterpretter(Quick.SliderFromMiddle(_focus, I => "SetPointAdjust"));
            var setPointMultipleSlider = segment.AddInterpretter(Quick.SliderFromMiddle(_focus, I => "SetPointMultiple"));
            // These FadeOut lambdas take the slider's Var<float> rather than the master. The
            // adjust slider fades while it sits at exactly 0.
            setPointAdjustSlider.FadeOut = M.m<Var<float>>(f => f.Us == 0);
            // The multiple slider fades while it sits at exactly 1.
            setPointMultipleSlider.FadeOut = M.m<Var<float>>(f => f.Us == 1);
        }
        
        private void ModeSelector()
        {
            // Keys are the display labels and values are the types. Dictionary.Add throws if two
            // localised labels come out identical.
            var typeOptions = new System.Collections.Generic.Dictionary<string, VariableControllerType>();
            typeOptions.Add(_locFile.Get("String_Default", "Default", true), VariableControllerType.Default);
            // The PID label is chosen once, at Build time. If components are assigned later, the
            // label keeps its warning until the tab is rebuilt.
            if (_focus.PidAvailability.Okay)
                typeOptions.Add(_locFile.Get("String_Pid", "PID", true), VariableControllerType.Pid);
            else
                typeOptions.Add(_locFile.Get("String_PidNotOkay", "PID <color=red>(assign an AI PID block)</color>", true), VariableControllerType.Pid);
            typeOptions.Add(_locFile.Get("String_None", "None", true), VariableControllerType.None);
            var segment = CreateStandardHorizontalSegment();
            segment.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            segment.NameWhereApplicable = _locFile.Get("Section_TypeSelection", "Type selection", true);
            segment.SpaceAbove = _spacing;
            segment.SpaceBelow = _spacing;
            // The choice writes Type, reads the current Type to show the selection, and compares
            // types with plain equality.
            var typeChoice = segment.AddInterpretter(
                new MultipleChoice<VariableControllerMaster, VariableControllerType>(
                    _focus,
                    M.m<VariableControllerMaster>(_locFile.Get("Input_Type", "Type:", true)),
                    M.m<VariableControllerMaster>(new ToolTip(_locFile.Get("Input_Type_Tip", "Select the type of controller you want to use. If you chose 'None' then the control signal returned will always be zero. This will allow you to integrate General Purpose PIDs effectively into your design without them conflicting with AI PIDs.", true), 200f)),
                    typeOptions,
                    (I, t) => I.Type.Us = t,
                    (I, t) => _locFile.Format("Input_Type_Desc", "Use the {0} controller", t),
                    I => I.Type,
                    (t1, t2) => t1 == t2
                )
            );
        }
        /// <summary>
        /// Assigned by Graph during Build. It stays null before Build.
        /// </summary>
        private ScreenSegmentGraph _graph = null;

        /// <summary>
        /// True while LastNonZeroSetPoint.Since is below 30, so the set-point view persists for
        /// that window after the set point was last non-zero.
        /// </summary>
        private bool UsingSetPoint => _focus.LastNonZeroSetPoint.Since < 30f;

        /// <summary>
        /// The integral counts as in use only while GetIntegral() is below
        /// PidController.IntegralOff.
        /// </summary>
        private bool UsingIntegral => _focus.Pid.GetIntegral() < PidController.IntegralOff;
        
        /// <summary>
        /// Everything before the active check runs on every call, whether or not the tab is active.
        /// Only the plotting is skipped when inactive.
        /// </summary>
        public void UpdateWhenActive(ITimeStep dt, bool active)
        {
            // The key is cleared first because it is rebuilt from scratch each call. Without the
            // clear, entries would pile up every frame.
            _graph.Key.Clear();
            // The key colours match the plot colours below: red for the set point, green for the
            // process variable, blue for the control variable.
            if (UsingSetPoint)
            {
                // We want to set our terminology in the key to our graphed data. If the setpoint is zero then our stuff changes to what we see below
                _graph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Desired", "Desired (set point)", true), Color.red));
                _graph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Actual", "Actual (process variable)", true), Color.green));
                _graph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Drive", "Drive (control variable)", true), Color.blue));
            }
            else
            {
                // Without a set point only two lines are drawn, and the green line is labelled as
                // the error.
                _graph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Error", "Error (process variable - set point)", true), Color.green));
                _graph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Drive", "Drive (control variable)", true), Color.blue));
            }

            // Sets the graph title from the current controller type.
            if (_focus.Type == VariableControllerType.Default || _focus.Type == VariableControllerType.None)
            {
                if (_focus.Type == VariableControllerType.Default)
                    _graph.TextForGraph = _locFile.Get("String_Simple", "Simple", true);
                else if (_focus.Type == VariableControllerType.None)
                    _graph.TextForGraph = _locFile.Get("String_NoneConstant", "None (constant)", true);
            }
            else if (_focus.Type == VariableControllerType.Pid)
            {
                // The title for Pid reuses the same "String_Pid" key as the type selector.
                _graph.TextForGraph = _locFile.Get("String_Pid", "PID", true);
                // A white Integral key entry is added only when the integral is in use.
                if (UsingIntegral)
                    _graph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Integral", "Integral", true), Color.white));
            }

            // Assembles the graph tooltip, which explains the colour of each line in the same
            // order as the key.
            StringBuilder builder = new StringBuilder();
            if (UsingSetPoint)
            {
                builder.Append(_locFile.Get("String_SystemSetPointsp", "<color=red> Red is the system Set Point(SP).This is the demand.</color>\n", true));
                builder.Append(_locFile.Get("String_ProcessVariablePv", "<color=lime>Green is the Process Variable (PV). This is the current value.</color>\n", true));
            }
            else
                builder.Append(_locFile.Get("String_ProcessVariablePv2", "<color=lime>The controller has a set point (SP) of 0, so for simplicity we can interpret the green line, which is the Process Variable (PV), as the error. It should be brought as close to 0 (thin black line) as possible.</color>\n", true));

            // The control-variable explanation is added in every mode.
            builder.Append(_locFile.Get("String_ControlVariableCv", "<color=cyan>Blue is the Control Variable (CV). This is the output from the PID and the input into the propulsion systems. It has it's maximum and mimimum values at the top and bottom of the graph, respectively.</color>", true));

            // The integral explanation needs Pid mode, an integral in use, and available
            // components, which are the same three conditions as the white plot below.
            if (_focus.Type == VariableControllerType.Pid)
            {
                if (UsingIntegral)
                {
                    if (_focus.PidAvailability.Okay)
                    {
                        builder.Append(_locFile.Get("String_NwhiteIs", "\nWhite is the value of the integral term (I * kP / Ti). It has it's maximum and mimimum values at the top and bottom of the graph, respectively.", true));
                    }
                }
            }

            // The tooltip is rebuilt on every call, even when inactive.
            _graph.ToolTip = builder.ToString();
            // Drawing happens only while the tab is active.
            if (active)
            {
                if (UsingSetPoint)
                {
                    // Draws 1000 / 4 = 250 points if Size is 1000. X is four times the point
                    // index. The sample read is 999 - t entries back from the newest, so t = 0
                    // reads the oldest slot and t = 996 reads 3 back, which puts the newest data
                    // on the right.
                    _graph.PLOT(_setPointHistory.Size / 4,
                        t => t * 4,
                        (i, t) => _setPointHistory.GetByOffsetFromCurrent(Mathf.RoundToInt(999 - t)) /
                                  _focus.MaximumOfFakeSetPoint,
                        t => Color.red, 2);
                }
                else
                {
                    // When there is no set point, draws a thin black line at y = 0 from x = 0 to x
                    // = 1000 as the target for the error.
                    _graph.PLOT(2,
                        i => i == 0 ? 0 : 1000,
                        (i, t) => 0f,
                        i => Color.black, 1);
                }
                // The process variable is scaled by MaximumOfFakeSetPoint, the same divisor as the
                // set point, so the two lines can be compared directly.
                _graph.PLOT(_processVariableHistory.Size/4,
                    t => t*4,
                    (i, t) => _processVariableHistory.GetByOffsetFromCurrent(Mathf.RoundToInt(999 - t))/
                              _focus.MaximumOfFakeSetPoint,
                    t => Color.green, 2);
                // The control variable is plotted unscaled.
                _graph.PLOT(_controlVaraibleHistory.Size/4,
                    t => t*4,
                    (i, t) => _controlVaraibleHistory.GetByOffsetFromCurrent(Mathf.RoundToInt(999 - t)),
                    t => Color.blue, 2);
                if (_focus.Type == VariableControllerType.Pid)
                {
                    if (UsingIntegral)
                    {
                        if (_focus.PidAvailability.Okay)
                        {
                            // Scales each stored integral sample by kP / kI, the "I * kP / Ti" of
                            // the tooltip. For example, with kP = 0.5, kI = 10 and I = 4, the
                            // plotted value is 0.2.
                            _graph.PLOT(_integralHistory.Size/4,
                                t => t*4,
                                (i, t) => _focus.Pid.kP*1f/(float)_focus.Pid.kI*
                                          _integralHistory.GetByOffsetFromCurrent(Mathf.RoundToInt(999 - t)),
                                t => Color.white, 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each history keeps the latest 1000 samples. The plots index into them from the newest
        /// entry.
        /// </summary>
        private readonly CircularBuffer<float> _setPointHistory = new CircularBuffer<float>(1000);

        private readonly CircularBuffer<float> _processVariableHistory = new CircularBuffer<float>(1000);

        /// <summary>
        /// Holds the sampled control variable of whichever controller was in use.
        /// </summary>
        private readonly CircularBuffer<float> _controlVaraibleHistory = new CircularBuffer<float>(1000);

        /// <summary>
        /// This buffer grows only while the type is Pid. After a mode change its entries are no
        /// longer in step with the other three buffers.
        /// </summary>
        private readonly CircularBuffer<float> _integralHistory = new CircularBuffer<float>(1000);
        
        /// <summary>
        /// Records one sample per fixed step into each history. This is the only place the buffers
        /// are written.
        /// </summary>
        public void FixedUpdateWhenActive(ITimeStep t)
        {
            // Samples the controller currently in use, so the histories follow mode changes
            // instead of always tracking the PID controller.
            var controllerUsed = _focus.GetCurrentController();
            _setPointHistory.Add(controllerUsed.LastSetPoint);
            _processVariableHistory.Add(controllerUsed.LastProcessVariable);
            _controlVaraibleHistory.Add(controllerUsed.LastControlVariable);
            // The integral term is recorded only in Pid mode.
            if (_focus.Type == VariableControllerType.Pid)
            {
                _integralHistory.Add(_focus.Pid.I);
            }
        }
    }
}
