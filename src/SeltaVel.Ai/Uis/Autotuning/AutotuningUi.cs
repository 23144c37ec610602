/*
 * Builds and refreshes the console window for the PID auto-tuner, using an AutotuningOptions
 * focus. BuildInterface adds five segments: measurement button, acceleration graph, tuning
 * controls, apply controls and response graph. Each button calls GatherMeasurements, Autotune or
 * Apply on the focus. Segment visibility follows the focus state: the tuning controls and response
 * graph show only when ReadyForAutotune is true, and the apply controls only when ReadyToApply is
 * true. UpdateWhenActive redraws both graphs from the collector's pairs and the models' histories
 * on every active update, so the two graph fields are the only state kept here.
 */
using System;
using System.Linq;
using SeltaVel.Core;
using SeltaVel.Core.Control.Tuning;
using SeltaVel.Core.Help;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;
using Color = UnityEngine.Color;

namespace SeltaVel.Ai.Uis.Autotuning
{
    public class AutotuningUi : ConsoleUi<AutotuningOptions>
    {
        public static ILocFile _locFile;
        /// <summary>
        /// Set in BuildInterface and read in UpdateWhenActive, so the window has to be built before
        /// the first update.
        /// </summary>
        private ScreenSegmentGraph _accelerationGraph = null;
        private ScreenSegmentGraph _responseGraph = null;

        static AutotuningUi()
        {
            _locFile = Loc.GetFile("UI_PIDs_AutotuningUI");
        }

        public AutotuningUi(AutotuningOptions focus)
            : base(focus)
        {

        }

        public override void SetGuiSettings()
        {
            base.SetGuiSettings();
            GuiSettings.ApplyBlur = true;
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            ConsoleWindow consoleWindow = NewWindow(0, _locFile.Get("WindowTitle", "PID auto-tuner"), new CentralRectangle(0.4f, 0.9f));
            consoleWindow.BackgroundType = BackgroundType.Transparent;
            consoleWindow.DisplayTextPrompt = false;
            // The segments are created in this order, and the two graph calls fill the graph
            // fields.
            MeasureSegment(consoleWindow);
            AccelerationGraph(consoleWindow);
            TuningSegment(consoleWindow);
            AcceptSegment(consoleWindow);
            ResponseGraph(consoleWindow);
            return consoleWindow;
        }

        private void MeasureSegment(ConsoleWindow window)
        {
            ScreenSegmentStandard segment = window.Screen.CreateStandardSegment();
            segment.SpaceAbove = 30f;
            segment.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Windows.ConsoleWindowOpaque.Style;
            // The string returned by the lambda matches the AutotuningOptions property the slider
            // edits, here Steps, so renaming that property needs this string changed as well.
            segment.AddInterpretter<SubjectiveFloatClampedWithNub<Var<float>>>(Quick.SliderNub(_focus, (t) => "Steps"));
            SubjectiveButton<AutotuningOptions> button = segment.AddInterpretter<SubjectiveButton<AutotuningOptions>>(new SubjectiveButton<AutotuningOptions>(_focus, M.m<AutotuningOptions>((I) =>
            {
                if (I.DataCollector == null)
                    return _locFile.Get("Button_Measurements_Gather", "Gather acceleration measurements to create system model");

                if (I.DataCollector.IsDone())
                    return _locFile.Get("Button_Measurements_Regather", "<<Re->>gather acceleration measurements to create <<new>> system model");

                return _locFile.Get("Button_InProgress", "In progress... please wait");
            }), M.m<AutotuningOptions>((I) =>
            {
                // When nothing is measuring, the tooltip invites a run; while measuring, it warns
                // against controlling the vehicle.
                if (I.DataCollector == null || I.DataCollector.IsDone())
                    return new ToolTip(_locFile.Get("Button_GatherMeasurements_Tip", "Proceed with the measurements. <<Make sure you follow the instructions above>>."));
                return new ToolTip(_locFile.Get("Button_InProgress_Tip", "Wait for completion.. do not manually control the vehicle during this time"));
            }), null, (I) => I.GatherMeasurements()));
            // The button fades only while a collector exists and has not finished.
            button.FadeOut = M.m<AutotuningOptions>((I) => I.DataCollector != null && !I.DataCollector.IsDone());
        }

        private void AccelerationGraph(ConsoleWindow window)
        {
            // Starts with x from -1 to 1 for the control value and y from -10 to 10; once data is
            // done, UpdateWhenActive replaces the y range with the measured extremes.
            _accelerationGraph = window.Screen.CreateGraphSegment(new Vector2(-1f, 1f), new Vector2(-10f, 10f));
            // Clears the key so that only the red measured-acceleration line and the grey zero
            // line are labelled.
            _accelerationGraph.Key.Clear();
            _accelerationGraph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Acceleration", "Acceleration"), Color.red));
            _accelerationGraph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Zero", "Zero"), Color.grey));
            _accelerationGraph.ToolTip = new ToolTip(_locFile.Get("Tip_ControlValues", "The curve is the acceleration we measured for different control values (-1 to 1). If this doesn't look like a sensible curve then remeasure it!"));
        }

        private void ResponseGraph(ConsoleWindow window)
        {
            // The starting x span of 0 to 1000 and y span of -1 to 1 are replaced in
            // UpdateWhenActive by the history's time span and ±1.5 × RampingPoint.
            _responseGraph = window.Screen.CreateGraphSegment(new Vector2(0, 1000f), new Vector2(-1f, 1f));
            _responseGraph.SpaceBelow = 30f;
            _responseGraph.Key.Clear();
            _responseGraph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Actual", "Actual (PV)"), Color.green));
            _responseGraph.Key.Add(Strings.ColorThisString(_locFile.Get("String_Desired", "Desired (SP)"), Color.red));
            // Blue is drawn only when ManualTweakModel has a history, which requires a gain to
            // change after measurements finish.
            _responseGraph.Key.Add(Strings.ColorThisString(_locFile.Get("String_ActualManuallyTweaked", "Actual (PV) (manually tweaked (if applicable))"), Color.blue));
            // Hidden until measurements are complete, the same condition Autotune needs to
            // succeed.
            _responseGraph.SetConditionalDisplay(() => _focus.ReadyForAutotune);
        }

        private void AcceptSegment(ConsoleWindow window)
        {
            ScreenSegmentStandard segment = window.Screen.CreateStandardSegment();
            segment.SpaceAbove = 30f;
            segment.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Windows.ConsoleWindowOpaque.Style;
            // Shown only after Autotune has produced AutotunedModel, so these sliders start from
            // the tuned gains.
            segment.SetConditionalDisplay(() => _focus.ReadyToApply);


            // These sliders edit kP, kD and kI, the three values that carry the change hooks
            // registered in the AutotuningOptions constructor.
            segment.AddInterpretter<SubjectiveFloatClampedWithNub<Var<float>>>(Quick.SliderNub(_focus, (I) => "kP"));
            segment.AddInterpretter<SubjectiveFloatClampedWithNub<Var<float>>>(Quick.SliderNub(_focus, (I) => "kD"));
            segment.AddInterpretter<SubjectiveFloatClampedWithNub<Var<float>>>(Quick.SliderNub(_focus, (I) => "kI"));
            SubjectiveButton<AutotuningOptions> button = segment.AddInterpretter<SubjectiveButton<AutotuningOptions>>(new SubjectiveButton<AutotuningOptions>(_focus, M.m<AutotuningOptions>((I) =>
            {
                if (I.AutotunedModel != null)
                    return _locFile.Get("Button_ApplyTheseSettingsTo", "<<Apply>> these settings to the PID");
                return _locFile.Get("Button_Run", "Run the auto-tuning...");
            }), M.m<AutotuningOptions>(new ToolTip(_locFile.Get("Button_ApplyTheseSettingsTo_Tip", "This button will apply settings to the PID"))), null, (I) => I.Apply()));
            // Fades the button whenever Apply would only play the failure sound.
            button.FadeOut = M.m<AutotuningOptions>((I) => !I.ReadyToApply);
        }

        private void TuningSegment(ConsoleWindow window)
        {
            ScreenSegmentStandard segment = window.Screen.CreateStandardSegment();
            segment.SetConditionalDisplay(() => _focus.ReadyForAutotune);
            segment.SpaceAbove = 30f;
            // The text reads DataCollector without a null check; that depends on this segment
            // showing only when ReadyForAutotune is true, which needs a collector.
            segment.AddInterpretter<SubjectiveDisplay<AutotuningOptions>>(SubjectiveDisplay<AutotuningOptions>.Quick(_focus, M.m<AutotuningOptions>((I) => _locFile.Format("Display_MaximumRateOf", "Maximum rate of {0}°/s recorded. Minimum rate of {1}°/s recorded. The polarity was {2}.", Rounding.R1(I.DataCollector.MaximumPositiveRate), Rounding.R1(I.DataCollector.MaximumNegativeRate), I.DataCollector.Polarity))));
            segment.AddInterpretter<SubjectiveFloatClampedWithNub<Var<float>>>(Quick.SliderNub(_focus, (I) => "RampingPoint"));
            segment.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Windows.ConsoleWindowOpaque.Style;
            // Autotune plays a failure sound if measurements are not ready, although the segment
            // is hidden in that case.
            segment.AddInterpretter<SubjectiveButton<AutotuningOptions>>(SubjectiveButton<AutotuningOptions>.Quick(_focus, _locFile.Get("Button_AutotunePidParameters", "Auto-tune PID parameters"), new ToolTip(_locFile.Get("Button_AutotunePidParameters_Tip", "Auto-tune the PID parameters")), (I) => I.Autotune()));
        }

        public override void UpdateWhenActive(ITimeStep dt)
        {
            // The acceleration plot is rebuilt on every update once measurements finish; before
            // that, only its caption is set.
            if (_focus.DataCollector != null && _focus.DataCollector.IsDone())
            {
                // The y limits span the smallest to the largest measured acceleration; for
                // example, accelerations of -8, 0.5 and 12 give a range of -8 to 12.
                _accelerationGraph.SetLimts(new Vector2(-1f, 1f), new Vector2(_focus.DataCollector.Pairs.Min((t) => t.Acceleration), _focus.DataCollector.Pairs.Max((t) => t.Acceleration)));
                // Plots one point per step, with the pair's drive value on x and its acceleration
                // on y.
                _accelerationGraph.PLOT(_focus.DataCollector.Steps, (i) => _focus.DataCollector.Pairs[i].Drive, (i, x) => _focus.DataCollector.Pairs[i].Acceleration, (i) => Color.red, 2f);
                // The two points (-1, 0) and (1, 0) draw the grey zero line across the whole
                // control range.
                _accelerationGraph.PLOT(2, (i) => i == 0 ? -1 : 1, (i, x) => 0f, (i) => Color.grey, 2f);
                _accelerationGraph.TextForGraph = _locFile.Get("String_ControlValue", "Acceleration vs. control value");
            }
            else
                _accelerationGraph.TextForGraph = _locFile.Get("String_GatherAccelerationMeasurementsTo", "Gather acceleration measurements to see this plot...");
            if (_focus.AutotunedModel != null)
            {
                XYHistory history = _focus.AutotunedModel.History;
                if (history != null)
                {
                    history.DownsampleTo(100);
                    // The y range is ±1.5 × RampingPoint, so the default of 45 gives -67.5 to 67.5
                    // and leaves room for overshoot; x runs to the history's last time.
                    _responseGraph.SetLimts(new Vector2(0f, history.Times.Last()), new Vector2(-_focus.RampingPoint.Us * 1.5f, _focus.RampingPoint.Us * 1.5f));
                    _responseGraph.PLOT(history.Positions.Count, (i) => history.Times[i], (i, x) => history.Positions[i], (i) => Color.green, 2f);
                    // The red setpoint is +RampingPoint until x passes TimeWeWentNegative, then
                    // -RampingPoint.
                    _responseGraph.PLOT(history.Positions.Count, (i) => history.Times[i], (i, x) => x > _focus.AutotunedModel.TimeWeWentNegative ? -_focus.RampingPoint.Us : _focus.RampingPoint.Us, (i) => Color.red, 1f);
                    _responseGraph.TextForGraph = _locFile.Get("String_ResultsOf", "Results of the auto tuning");
                }
                // The manual curve is drawn only inside this branch, so it appears only once an
                // autotune result exists; ?. covers the case where no gain was changed.
                history = _focus.ManualTweakModel?.History;
                if (history != null)
                {
                    history.DownsampleTo(100);
                    _responseGraph.PLOT(history.Positions.Count, (i) => history.Times[i], (i, x) => history.Positions[i], (i) => Color.blue, 2f);
                }
            }
            else
                _responseGraph.TextForGraph = _locFile.Get("String_RunAutotuning", "Run auto-tuning to see this plot...");
        }
    }
}
