/*
 * Base class for the UI tests. It sets temp profile folders, starts the program once per process,
 * and begins each test with the display closed and one frame run. Parallel runs are off because
 * every test shares the same singletons.
 */
using System;
using System.IO;
using System.Linq;
using SeltaVel.Ui.Displayer;
using UiPlayer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeltaVel.Tests
{
    /// <summary>Runs jobs as the example runs them: the start component once, then per test a closed display, a screen, input lines, frames.</summary>
    public abstract class PlayerTests
    {
        static PlayerTests()
        {
            // Runs before the first test constructor, so Program.Start below sees fresh profile
            // and permanent folders.
            Environment.SetEnvironmentVariable("SELTAVEL_PROFILE_DIR", Path.Combine(Path.GetTempPath(), "SeltaVelTests" + Guid.NewGuid()));
            Environment.SetEnvironmentVariable("SELTAVEL_PERMANENT_DIR", Path.Combine(Path.GetTempPath(), "SeltaVelTests" + Guid.NewGuid()));
        }

        private static bool _started;

        protected PlayerTests()
        {
            // The flag is static and shared by all subclasses, so Start runs once for the whole
            // run.
            if (!_started)
            {
                Program.Start();
                _started = true;
            }

            GuiDisplayer.GetSingleton().CloseAllUis();
            StandIn.Frame();
        }

        protected static void Open(string screen, GuiActivateType type = GuiActivateType.Standard)
        {
            // Fails the test if the screen factory returns false. The extra frame lets the screen
            // draw before checks.
            Assert.True(Program.Screens[screen](null, type));
            StandIn.Frame();
        }

        protected static void Run(params string[] lines)
        {
            foreach (var line in lines)
            {
                Program.Run(line);
            }
        }

        /// <summary>
        /// Matches whole text only.
        /// </summary>
        protected static bool Drawn(string text) => StandIn.Drawn.Any(t => t.Text == text);
    }
}
