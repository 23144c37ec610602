/*
 * Tests the PID screen and the auto-tuner through the harness against the example's simulated
 * process, then PidController, VariableControllerMaster, VarFloatClamp and Tuner directly with
 * worked numbers. Master is the process's shared controller. Screen tests set its type and fake
 * set point first and switch the fake set point off at the end.
 */
using System.Linq;
using SeltaVel.Ai.Uis.Autotuning;
using SeltaVel.Core.Control;
using SeltaVel.Core.Control.Tuning;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer;
using UiPlayer;
using UnityEngine;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>The PID screen and the auto-tuner over the example's process, then the controller's and the tuner's rules.</summary>
    public class PidTests : PlayerTests
    {
        private static readonly VariableControllerMaster Master = PidProcess.Instance.Master;

        /// <summary>
        /// Takes the text after the last space, so "Gain 0.35" gives 0.35.
        /// </summary>
        private static float Number(string text) => float.Parse(text.Substring(text.LastIndexOf(' ') + 1));

        [Fact]
        public void PidScreen_ModesGainFakeSetPointGraphAndHelp()
        {
            // Sets a fixed start, since earlier tests may leave the shared master in another mode.
            Master.Type.Us = VariableControllerType.Default;
            Master.FakeSetPointInUse.Us = false;
            Open("pid");
            Assert.True(Drawn("'Default mode' settings") && Drawn("Simple"));
            Run("click None");
            Assert.True(Drawn("'None mode' settings") && !Drawn("'Default mode' settings"));

            Run("click PID", "drag >Gain< 350", "click Enable fake set point", "drag >Fake< 561");
            // The gain drag must raise kP above 0.5, and the fake set point must land between 20
            // and 90.
            Assert.True(Drawn("PID mode settings") && Master.Pid.kP > 0.5f);
            var setPoint = Master.FakeSetPoint.Us;
            Assert.InRange(setPoint, 20f, 90f);
            Run("click Help and explanation of PIDs");
            Assert.True(Drawn("How a PID works"));
            // 300 frames let the process settle within 5 of the fake set point.
            StandIn.Frames(300);

            Run("click PID");
            Assert.InRange(PidProcess.Instance.Position, setPoint - 5f, setPoint + 5f);
            Assert.Contains(StandIn.Drawn, t => t.Text.StartsWith("Output") && t.Text.Contains("Set point " + setPoint.ToString("0.00")));
            Assert.True(Drawn("<color=#ff0000>Desired (set point)</color>"));
            // The graph is drawn as many small textures, and more than 500 shows it was plotted.
            Assert.True(StandIn.Drawn.Count(t => t.Kind == "texture") > 500);

            var graph = ((SeltaVel.Ui.Consoles.IConsoleUi)GuiDisplayer.GetSingleton().ActiveGuis[0]).Windows[0].Screen.Segments.OfType<ScreenSegmentGraph>().Single();
            var type = StandIn.Find("Type:").Rect;
            // Turning the axis on adds the labels 1000.00 and -1.00 without moving the "Type:"
            // row.
            graph.DisplayAxis = true;
            StandIn.Frames(2);
            Assert.Equal(type, StandIn.Find("Type:").Rect);
            Assert.True(Drawn("1000.00") && Drawn("-1.00"));
            graph.DisplayAxis = false;
            Master.FakeSetPointInUse.Us = false;
        }

        [Fact]
        public void Autotuner_GathersTunesTweaksAndApplies()
        {
            var options = new AutotuningOptions(Master);
            new AutotuningUi(options).ActivateGui(GuiActivateType.Standard);
            StandIn.Frame();
            Run("drag Steps 10 500", "click Gather acceleration");
            Assert.True(Drawn("In progress... please wait"));
            StandIn.Frames(200);
            Assert.True(Drawn("Acceleration vs. control value"));
            // With 10 steps, the gather measures about -30, 0 and 30 across the control range.
            Assert.Equal(new[] { -30f, 0f, 30f }, options.DataCollector.Pairs.Select(t => Mathf.Round(t.Acceleration)));

            Run("click Auto-tune PID parameters", "frames 1");
            Assert.True(Drawn("Results of the auto tuning"));
            // No tweak model exists until a gain is dragged.
            Assert.Null(options.ManualTweakModel);
            var gain = StandIn.Drawn.First(t => t.Text.StartsWith("Gain ")).Text;
            Run("drag " + gain + " 700", "frames 1");
            // The drag moves kP away from the drawn value and creates the tweak model.
            Assert.NotEqual(Number(gain), options.kP.Us);
            Assert.NotNull(options.ManualTweakModel);

            Run("click these settings to the PID");
            // Applying copies the tuner's kP and kD to the master.
            Assert.Equal(options.kP.Us, Master.Pid.kP.Us);
            Assert.Equal(options.kD.Us, Master.Pid.kD.Us);

            var tweaked = options.ManualTweakModel;
            Run("click gather acceleration", "drag " + StandIn.Drawn.First(t => t.Text.StartsWith("Gain ")).Text + " 300", "frames 1");
            Assert.True(Drawn("In progress... please wait"));
            // Gathering again keeps the same tweak model object.
            Assert.Same(tweaked, options.ManualTweakModel);
            StandIn.Frames(200);
        }

        [Fact]
        public void Pid_StandardFormSaturatesAtOneAndFallsBackToDefaultWithoutItsParts()
        {
            var pid = new PidController();
            pid.kP.Us = 0.1f;
            pid.kD.Us = 0.5f;
            // The first call has error 10 - 4 = 6 and no earlier error: 0.1 × 6 = 0.6. The next
            // has error 4 and derivative (4 - 6) / 0.1 = -20: 0.1 × (4 + 0.5 × -20) = -0.6. Then
            // error 30 with derivative 260 gives 16, cut to 1 and flagged saturated.
            Assert.Equal(0.6f, pid.Control(10f, 4f, 0.1f), 4);
            Assert.Equal(0.1f * (4f + 0.5f * -20f), pid.Control(10f, 6f, 0.1f), 4);
            Assert.False(pid.LastControlVariableSaturated);
            Assert.Equal(1f, pid.Control(10f, -20f, 0.1f));
            Assert.True(pid.LastControlVariableSaturated);

            pid.kP.Us = 0.01f;
            pid.kD.Us = 0f;
            pid.kI.Us = 2f;
            pid.Control(10f, 0f, 1f);
            // After two 1-second steps of error 10 the integral is 20. It is divided by kI 2 and
            // added to the error: 0.01 × (10 + 10) = 0.2.
            Assert.Equal(0.01f * (10f + 20f / 2f), pid.Control(10f, 0f, 1f), 4);

            var master = new VariableControllerMaster(-10f, 10f, 1f) { Type = { Us = VariableControllerType.Pid } };
            master.SetPointMultiple.Us = 2f;
            master.SetPointAdjust.Us = 1f;
            master.Control(3f, 0f, new TimeStep(0.1f));
            // The set point is 3 × 2 + 1 = 7. Though Type is Pid, the master uses Default, which
            // gives 0.7 here.
            Assert.Equal(7f, master.LastSetPoint);
            Assert.Same(master.Default, master.GetCurrentController());
            Assert.Equal(0.7f, master.LastControlVariable, 4);

            // -5 is raised to the minimum 0, and 5 then passes because the upper bound isn't
            // applied. With NoLimitMode.Min the upper bound 1 still cuts 5 to 1.
            var noUpperLimit = new VarFloatClamp(-5f, 0f, 1f, NoLimitMode.Max);
            Assert.Equal(0f, noUpperLimit.Us);
            noUpperLimit.Us = 5f;
            Assert.Equal(5f, noUpperLimit.Us);
            var noLowerLimit = new VarFloatClamp(0f, 0f, 1f, NoLimitMode.Min) { Us = 5f };
            Assert.Equal(1f, noLowerLimit.Us);
        }

        [Fact]
        public void Tuner_LowersTheErrorOfItsStartValues_AndNothingAppliesBeforeTuning()
        {
            var model = new AccelerationSystemModel(new[] { new DriveAcceleration(-1f, -20f), new DriveAcceleration(0f, 0f), new DriveAcceleration(1f, 20f) });
            // The model maps drive -1, 0 and 1 to accelerations -20, 0 and 20. The tuned gains
            // must bring the run error under 80% of the error with the start values 1/45, 1 and
            // integral off.
            new Tuner(model).Tune(0.05f, 45f, 0.1f, out var kp, out var kd, out var ki);
            var start = new TuningModel(model, 1f / 45f, 1f, PidController.IntegralOff, 0.1f);
            var tuned = new TuningModel(model, kp, kd, ki, 0.1f);
            start.RunTuning(0.05f, 45f);
            tuned.RunTuning(0.05f, 45f);
            Assert.True(tuned.Error < 0.8f * start.Error);

            var options = new AutotuningOptions(Master);
            var before = Master.Pid.kP.Us;
            options.kP.ControlSyncType(before + 1f, ChangeResponseType.DoNothing);
            var played = AudioSource.Played.Count;
            // Apply before any tuning plays the "failure" sound and leaves the master's kP
            // unchanged, even though the option was changed.
            options.Apply();
            Assert.Equal("failure", AudioSource.Played.Skip(played).Single().name);
            Assert.Equal(before, Master.Pid.kP.Us);
        }
    }
}
