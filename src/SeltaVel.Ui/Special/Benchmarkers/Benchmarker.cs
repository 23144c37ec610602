/*
 * Runs benchmarks from a key press. Each press starts a new Benchmark or stops the current one.
 * While running, it forwards Update and FixedUpdate to the current Benchmark and draws its live
 * result as a centred label. Stopped benchmarks are kept in Benchmarks.
 */
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Displayer;
using UnityEngine;
using SeltaVel.Core.Timing;

namespace SeltaVel.Ui.Special.Benchmarkers
{
    public class Benchmarker : MonoBehaviour
    {
        public   List<Benchmark>   Benchmarks       = new List<Benchmark>();
        public   Benchmark         Current          = null;
        /// <summary>
        /// True exactly while Current holds the running benchmark. Update, FixedUpdate and OnGUI
        /// all check this flag before touching Current.
        /// </summary>
        public   bool              Running          = false;

        private  GUIStyle          _style;

        private static Benchmarker me;

        public static Benchmarker GetSingleton()
        {
            return me;
        }

        //--------------------------------------------------------

        public void Awake()
        {
            // The first instance to wake stays the singleton, and later instances do not replace
            // it.
            if (me == null)
            {
                me = this;
            }

            _style              = new GUIStyle();
            _style.alignment    = TextAnchor.UpperCenter;
            _style.fontSize     = 16;

            // Subscribes to the benchmarker key event. OnDestroy removes the handler so the event
            // no longer calls Toggle on a destroyed component.
            SeltaVel.Core.Unity.KeyPressEvents.Benchmarker.KeyPressed += Toggle;
        }

        public void OnDestroy()
        {
            SeltaVel.Core.Unity.KeyPressEvents.Benchmarker.KeyPressed -= Toggle;
        }

        private void Toggle()
        {
            if (!Running)
            {
                StartBenchmark();
            }
            else
            {
                StopBenchmark();
            }
        }

        //--------------------------------------------------------

        public void Update()
        {
            if (Running)
            {
                Current.Update();
            }
        }

        public void FixedUpdate()
        {
            if( Running )
            {
                Current.FixedUpdate();
            }
        }

        //--------------------------------------------------------

        public void StartBenchmark()
        {
            Running   = true;
            // A new Benchmark starts its real-time clock in its constructor, so each toggle-on
            // begins a fresh measurement.
            Current   = new Benchmark();
        }

        public float StopBenchmark()
        {
            // Reads the frame rate before Current is cleared, so the caller still gets the result
            // of the run that just ended.
            var fps   = Current != null ? Current.Fps : 0;
            
            Running   = false;
            // The finished run is kept in the list before Current is released.
            Benchmarks.Add(Current);
            Current.ExplosiveResult();
            Current = null;

            return fps;
        }

        //--------------------------------------------------------

        public void OnGUI()
        {
            if (Running)
            {
                // Runs the shared UI scaling step before drawing, so the fixed label rect is
                // handled like the rest of the UI.
                UiMatrix.Scale();

                GUI.depth = UiDepths.DarkeningMessage;
                OnGui();
            }
        }

        private void OnGui()
        {
            // This is a 200×200 area at x 540, y 200. The text is centred along its top edge,
            // using the 16-point style built in Awake.
            GUI.Label(new Rect(540, 200, 200, 200), Current.Result(), _style);
        }
    }
}
