using SeltaVel.Core.Control;
using SeltaVel.Core.Timing;

namespace UiPlayer
{
    /// <summary>
    /// Plays the game's part for the PID screens: a body whose acceleration follows the control variable (30 units/s² at
    /// full drive), held at a set point of 0 by a controller master that it asks each fixed step.
    /// </summary>
    public class PidProcess
    {
        public const float FullDriveAcceleration = 30f;

        private static PidProcess _instance;

        public readonly VariableControllerMaster Master = new VariableControllerMaster(-90f, 90f, 1f);

        public float Position = 20f;

        public float Rate;

        private PidProcess()
        {
            Master.PidAvailability.Okay = true;
            GameEvents.FixedUpdateEvent.RegWithEvent(FixedUpdate);
        }

        public static PidProcess Instance => _instance ?? (_instance = new PidProcess());

        private void FixedUpdate(ITimeStep t)
        {
            Rate += Master.Control(0f, Position, t) * FullDriveAcceleration * t.DeltaTime;
            Position += Rate * t.DeltaTime;
        }
    }
}
