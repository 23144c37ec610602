using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Localisation.Widgets;
using UnityEngine;

namespace SeltaVel.Core.Control
{
	public enum VariableControllerType
	{
		Default,
		Pid,
		None
	}

	public interface IVariableController
	{
		float LastSetPoint { get; }

		float LastProcessVariable { get; }

		float LastControlVariable { get; }
	}

	/// <summary>Turns the set point and the process variable into a control variable between -1 and 1, once each fixed step.</summary>
	public abstract class VariableController : IVariableController
	{
		public float LastSetPoint { get; private set; }

		public float LastProcessVariable { get; private set; }

		public float LastControlVariable { get; private set; }

		public bool LastControlVariableSaturated { get; private set; }

		public float Control(float setPoint, float processVariable, float deltaTime)
		{
			float output = Output(setPoint - processVariable, deltaTime);
			LastSetPoint = setPoint;
			LastProcessVariable = processVariable;
			LastControlVariableSaturated = Mathf.Abs(output) >= 1f;
			LastControlVariable = Mathf.Clamp(output, -1f, 1f);
			return LastControlVariable;
		}

		/// <summary>The output before it is limited to -1..1, from the error (set point - process variable).</summary>
		protected abstract float Output(float error, float deltaTime);
	}

	/// <summary>The simple controller: full output beyond the interpolation width of error, linear within it.</summary>
	public class DefaultController : VariableController
	{
		[LocalSliderScraped(0u, "###Control_DefaultController.Attribute_InterpWidth", "Interpolation width {0}", "The error at which the output reaches its maximum. Within it the output falls linearly to zero.", 0.1f, 90f, 0.1f)]
		public VarFloatClamp InterpWidth { get; set; } = new VarFloatClamp(10f, 0.1f, 90f, NoLimitMode.Clamp);

		protected override float Output(float error, float deltaTime) => error / InterpWidth;
	}

	/// <summary>The 'None' controller: a constant output.</summary>
	public class NullController : VariableController
	{
		[LocalSliderScraped(0u, "###Control_NullController.Attribute_ControlVariable", "Control variable {0}", "The constant output of the controller", -1f, 1f, 0.01f)]
		public VarFloatClamp ControlVariable { get; set; } = new VarFloatClamp(0f, -1f, 1f, NoLimitMode.Clamp);

		protected override float Output(float error, float deltaTime) => ControlVariable;
	}

	/// <summary>A PID in the standard form: kP (e + I/Ti + Td de/dt), Ti = kI (250 or more: no integral term), Td = kD.</summary>
	public class PidController : VariableController
	{
		public const float IntegralOff = 250f;

		public Var<float> kP = new Var<float>(0.05f);
		public Var<float> kI = new Var<float>(IntegralOff);
		public Var<float> kD = new Var<float>(0.3f);

		private float _lastError;
		private bool _hasLastError;

		/// <summary>The integral of the error over time.</summary>
		public float I { get; private set; }

		/// <summary>The integral time.</summary>
		public float GetIntegral() => kI;

		protected override float Output(float error, float deltaTime)
		{
			float derivative = _hasLastError ? (error - _lastError) / deltaTime : 0f;
			_lastError = error;
			_hasLastError = true;
			float integralTerm = 0f;
			if (kI < IntegralOff)
			{
				I += error * deltaTime;
				integralTerm = I / kI;
			}

			return kP * (error + integralTerm + kD * derivative);
		}
	}

	/// <summary>Whether the vehicle has the parts that the PID option needs.</summary>
	public class PidAvailability
	{
		public bool Okay;
	}
}
