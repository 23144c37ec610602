/*
 * Measures one run: it counts rendered frames and physics steps and sums simulated time, all
 * against real time since construction. Fps, Pps and GameSpeed divide these totals by
 * RealTimeDuration. Result formats them as rounded text for display.
 */
using SeltaVel.Core.Help;
using UnityEngine;

namespace SeltaVel.Ui.Special.Benchmarkers
{
    public class Benchmark 
    {
        private int   _framesShown  = 0;
        private int   _physicsSteps = 0;

        private float _realStartTime   = 0;
        private float _realCurrentTime = 0;

        private float _gameTimePassed  = 0;

        //--------------------------------------------------------

        public Benchmark()
        {
            // Real time starts when the object is built, so the run begins at construction and not
            // at the first Update.
            _realStartTime = Time.realtimeSinceStartup;
        }

        //--------------------------------------------------------

        public void Update()
        {
            _framesShown++;
            // The end time moves forward only on Update, so RealTimeDuration covers up to the last
            // rendered frame.
            _realCurrentTime = Time.realtimeSinceStartup;
        }

        public void FixedUpdate()
        {
            _physicsSteps++;
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this sums the
            // simulated time of each physics step.
            _gameTimePassed += Time.deltaTime;
        }

        //--------------------------------------------------------

        public float RealTimeDuration
        {
            get { return _realCurrentTime - _realStartTime; }
        }

        public float Fps
        {
            // For example, 600 frames over 10 s of real time gives 60.
            get { return _framesShown / RealTimeDuration;  }
        }

        public float Pps
        {
            get { return _physicsSteps / RealTimeDuration; }
        }

        public float GameSpeed
        {
            // This is the ratio of simulated time to real time. For example, 5 s of game time in
            // 10 s of real time gives 0.5, meaning the game runs at half speed.
            get { return _gameTimePassed / RealTimeDuration; }
        }

        //--------------------------------------------------------

        public void ExplosiveResult()
        {
        }

        public string Result()
        {
            return string.Format(
                 "FPS {0}" + 
                "\nPhysics steps per second {1}" + 
                "\nGAME SPEED {2}" +
                "\nGAME TIME {3}" +
                "\n",
                Rounding.R1(Fps), 
                Rounding.R1(Pps),
                Rounding.R2(GameSpeed),
                Rounding.R1(_gameTimePassed)
                );         
        }
    }
}
