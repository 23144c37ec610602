using SeltaVel.Core.Control.Tuning;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Widgets;
using SeltaVel.Localisation.Widgets;

namespace SeltaVel.Core.Control
{
	/// <summary>
	/// One controlled variable of a vehicle: the game hands it the set point and the process variable each fixed step and
	/// gets the control variable (-1..1) from the chosen controller, or from the data collector while it measures.
	/// </summary>
	public class VariableControllerMaster
	{
		public VariableControllerMaster(float minimumOfFakeSetPoint, float maximumOfFakeSetPoint, float incrementOfFakeSetPoint)
		{
			MinimumOfFakeSetPoint = minimumOfFakeSetPoint;
			MaximumOfFakeSetPoint = maximumOfFakeSetPoint;
			IncrementOfFakeSetPoint = incrementOfFakeSetPoint;
		}

		public Var<VariableControllerType> Type { get; } = new Var<VariableControllerType>(VariableControllerType.Default);

		public DefaultController Default { get; } = new DefaultController();

		public NullController Null { get; } = new NullController();

		public PidController Pid { get; } = new PidController();

		public PidAvailability PidAvailability { get; } = new PidAvailability();

		public Var<bool> FakeSetPointInUse { get; } = new Var<bool>(false);

		public Var<float> FakeSetPoint { get; } = new Var<float>(0f);

		public float MinimumOfFakeSetPoint { get; }

		public float MaximumOfFakeSetPoint { get; }

		public float IncrementOfFakeSetPoint { get; }

		[LocalSliderScraped(0u, "###Control_VariableControllerMaster.Attribute_SetPointAdjust", "Set point adjust {0}", "Added to the set point", -90f, 90f, 0.1f)]
		public VarFloatClamp SetPointAdjust { get; set; } = new VarFloatClamp(0f, -90f, 90f, NoLimitMode.Clamp);

		[LocalSliderScraped(1u, "###Control_VariableControllerMaster.Attribute_SetPointMultiple", "Set point multiple {0}", "The set point is multiplied by this before the adjustment is added", 0f, 2f, 0.01f, 1f)]
		public VarFloatClamp SetPointMultiple { get; set; } = new VarFloatClamp(1f, 0f, 2f, NoLimitMode.Clamp);

		public RealTime LastNonZeroSetPoint { get; } = new RealTime();

		public IAccelerationMeasurement DataCollector { get; set; }

		public float LastSetPoint { get; private set; }

		public float LastProcessVariable { get; private set; }

		public float LastControlVariable { get; private set; }

		public bool LastControlVariableSaturated { get; private set; }

		/// <summary>The controller of the chosen type; the default one while the PID lacks its parts.</summary>
		public VariableController GetCurrentController()
		{
			switch (Type.Us)
			{
				case VariableControllerType.Pid:
					// When PID is chosen but unavailable, the default controller runs instead.
					return PidAvailability.Okay ? Pid : Default;
				case VariableControllerType.None:
					return Null;
				default:
					return Default;
			}
		}

		/// <summary>Called by the game each fixed step: the control variable for this set point and process variable.</summary>
		public float Control(float setPoint, float processVariable, ITimeStep timeStep)
		{
			// The fake set point replaces the game's set point, and the multiple and adjust still
			// apply. E.g. 10 × 2 + 5 = 25.
			if (FakeSetPointInUse)
				setPoint = FakeSetPoint;
			setPoint = setPoint * SetPointMultiple + SetPointAdjust;
			// The check comes after scaling, so an adjustment alone counts as a non-zero set
			// point.
			if (setPoint != 0f)
				LastNonZeroSetPoint.Now();

			// While a measurement runs, the collector drives and the set point is ignored.
			// Saturation is then always reported false.
			if (DataCollector != null && !DataCollector.IsDone())
			{
				LastControlVariable = DataCollector.Measure(processVariable, timeStep.DeltaTime);
				LastControlVariableSaturated = false;
			}
			else
			{
				VariableController controller = GetCurrentController();
				LastControlVariable = controller.Control(setPoint, processVariable, timeStep.DeltaTime);
				LastControlVariableSaturated = controller.LastControlVariableSaturated;
			}

			// Stores the set point after fake, multiple and adjust are applied.
			LastSetPoint = setPoint;
			LastProcessVariable = processVariable;
			return LastControlVariable;
		}
	}
}
