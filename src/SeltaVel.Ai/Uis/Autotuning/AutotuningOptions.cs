/*
 * Holds the settings and results for auto-tuning a PID controller: it gathers acceleration
 * measurements, builds a system model from them, searches for gains, and copies the chosen gains
 * onto the master's PID. The calls are meant to run in order: GatherMeasurements, then wait until
 * the collector reports done (ReadyForAutotune), then Autotune, then Apply. Clamped slider values
 * supply the inputs to each step. Once measurements are done, changing kP, kD or kI reruns a
 * simulation with those gains as ManualTweakModel, which can then be compared with AutotunedModel.
 */
using SeltaVel.Core.Control;
using SeltaVel.Core.Control.Tuning;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Timing;
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Localisation.Widgets;

namespace SeltaVel.Ai.Uis.Autotuning
{
    public class AutotuningOptions
    {
        public VariableControllerMaster Master { get; }
        public static ILocFile _locFile;

        static AutotuningOptions()
        {
            _locFile = Loc.GetFile("UI_PIDs_Autotuning_Options");
        }

        /// <summary>
        /// Each VarFloatClamp gets the same numbers as its slider attribute: a default, then a
        /// minimum and a maximum. So TimePerStep starts at 1 s and stays within 0.25 to 5 s.
        /// </summary>
        [LocalSliderScraped(0u, "###UI_PIDs_Autotuning_Options.Attribute_TimePerSample", "Time per sample {0}s", "The time taken to measure the acceleration at each step. The higher this is the more accurate it will be, but if the whole process takes too long it can all go wrong...", 0.25f, 5f, 0.1f)]
        public VarFloatClamp TimePerStep { get; set; } = new VarFloatClamp(1f, 0.25f, 5f, NoLimitMode.Clamp);
        [LocalSliderScraped(1u, "###UI_PIDs_Autotuning_Options.Attribute_Steps", "Steps {0}", "The number of steps measured at (between -1 and 1)", 3f, 10f, 1f)]
        public VarFloatClamp Steps { get; set; } = new VarFloatClamp(10f, 3f, 10f, NoLimitMode.Clamp);
        /// <summary>
        /// Null until GatherMeasurements runs; ReadyForAutotune and the UI check it for null before
        /// use.
        /// </summary>
        public IAccelerationMeasurement DataCollector = null;
        [LocalSliderScraped(2u, "###UI_PIDs_Autotuning_Options.Attribute_RampingPoint", "Ramping point {0}", "The tuning system will ramp up by this amount, and then ramp down to minus this amount. For roll, pitch and yaw values of 30 (degrees) would be suitable. For hover axis a value of 50 (metres) would be suitable.", 10f, 90f, 1f)]
        public VarFloatClamp RampingPoint { get; set; } = new VarFloatClamp(45f, 10f, 90f, NoLimitMode.Clamp);
        [LocalSliderScraped(3u, "###UI_PIDs_Autotuning_Options.Attribute_ErrorWeighting", "Error weighting {0}", "The tool measures the error by adding the (ramping time in seconds) to the (integral of the absolute position error multiplied by this error term). If you want the ramping time to be more important then set this value low. If you want stability at rest to be more important then set this value high.", 0f, 1f, 0.01f)]
        public VarFloatClamp OneErrorUnitSecond { get; set; } = new VarFloatClamp(0.1f, 0f, 1f, NoLimitMode.Clamp);
        [LocalSliderScraped(4u, "###UI_PIDs_Autotuning_Options.Attribute_Gain", "Gain {0}", "The kP (Gain)", 0.0001f, 5f, 0.001f)]
        public VarFloatClamp kP { get; set; } = new VarFloatClamp(0.01f, 0.0001f, 5f, NoLimitMode.Clamp);
        [LocalSliderScraped(5u, "###UI_PIDs_Autotuning_Options.Attribute_DerivativeTime", "Derivative time {0} [s]", "The kD (derivative time) in seconds", 0f, 20f, 0.05f)]
        public VarFloatClamp kD { get; set; } = new VarFloatClamp(1f, 0f, 20f, NoLimitMode.Clamp);
        [LocalSliderScraped(6u, "###UI_PIDs_Autotuning_Options.Attribute_IntegralTime", "Integral time {0} [s]", "The kI (integral time) in seconds", 2f, 250f, 0.1f)]
        public VarFloatClamp kI { get; set; } = new VarFloatClamp(250f, 2f, 250f, NoLimitMode.Clamp);
        /// <summary>
        /// Simulation time step in seconds, shared by every instance and passed to every Tune and
        /// RunTuning call.
        /// </summary>
        private static float _dt = 0.05f;
        public AutotuningOptions(VariableControllerMaster master)
        {
            Master = master;
            // Only the three gains get the change hook, so editing RampingPoint or
            // OneErrorUnitSecond does not rerun the manual simulation until a gain changes.
            kD.SetChangeAction(OnChangeOfPidParameters, false, false);
            kP.SetChangeAction(OnChangeOfPidParameters, false, false);
            kI.SetChangeAction(OnChangeOfPidParameters, false, false);
        }
        private void OnChangeOfPidParameters(float newVal, float oldVal, ChangeFunctionCallType changeType)
        {
            // The guard makes sure DataCollector exists and has finished before its model is read;
            // gain edits made earlier are kept but simulate nothing.
            if (!ReadyForAutotune)
                return;
            AccelerationSystemModel model = DataCollector.GetSystemModel();
            // Uses the current slider gains, which may differ from the autotuned ones, so both
            // responses can be plotted.
            ManualTweakModel = new TuningModel(model, kP.Us, kD.Us, kI.Us, OneErrorUnitSecond.Us);
            ManualTweakModel.AllowLogging();
            ManualTweakModel.RunTuning(_dt, RampingPoint.Us);
        }

        public void GatherMeasurements()
        {
            // A new collector replaces any previous one, so ReadyForAutotune stays false until it
            // finishes. AutotunedModel is left untouched, so ReadyToApply keeps its earlier value.
            DataCollector = new AccelerationCurveMeasurementToggleDirection((int)Steps.Us);
            Master.DataCollector = DataCollector;
        }

        public bool ReadyForAutotune => DataCollector != null && DataCollector.IsDone();
        public TuningModel AutotunedModel { get; private set; } = null;
        public TuningModel ManualTweakModel { get; private set; } = null;

        public void Autotune()
        {
            if (ReadyForAutotune)
            {
                // Both results are cleared first, so curves from an earlier run are dropped before
                // the new tuning.
                AutotunedModel = null;
                ManualTweakModel = null;
                AccelerationSystemModel model = DataCollector.GetSystemModel();
                Tuner tuner = new Tuner(model);
                // The tuner uses the ramp size and the error weighting to find gains; those gains
                // go into the sliders and are rerun as AutotunedModel so that its history can be
                // drawn.
                tuner.Tune(_dt, RampingPoint.Us, OneErrorUnitSecond.Us, out var Kp, out var Kd, out var Ki);
                kP.ControlSyncType(Kp, ChangeResponseType.DoNothing);
                kD.ControlSyncType(Kd, ChangeResponseType.DoNothing);
                kI.ControlSyncType(Ki, ChangeResponseType.DoNothing);
                AutotunedModel = new TuningModel(model, Kp, Kd, Ki, OneErrorUnitSecond.Us);
                AutotunedModel.AllowLogging();
                AutotunedModel.RunTuning(_dt, RampingPoint.Us);
            }
            else
                GUISoundManager.GetSingleton().PlayFailure();
        }

        /// <summary>
        /// True once any Autotune has completed, even if measurements have been regathered since.
        /// </summary>
        public bool ReadyToApply => AutotunedModel != null;

        public void Apply()
        {
            // Copies the current slider values, not AutotunedModel's gains, so gain edits made
            // after tuning are what reach the PID.
            if (ReadyToApply)
            {
                Master.Pid.kP.Us = kP.Us;
                Master.Pid.kD.Us = kD.Us;
                Master.Pid.kI.Us = kI.Us;
            }
            else
                GUISoundManager.GetSingleton().PlayFailure();
        }

    }
}
