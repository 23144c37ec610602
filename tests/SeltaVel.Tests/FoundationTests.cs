/*
 * Exercises the UI foundation through the example: the display stack, the settings console window,
 * typed commands, tooltips, font-size styles, the update event and popups. Tests open screens
 * through Open or the Program.Screens table and push scripted input with Run. They then read back
 * what the last frame drew. Some tests reach into the active console window to call Process
 * directly or to add segments while it runs. The popup test redirects Console output to collect
 * the lines the example prints when a popup answers its caller.
 */
using System;
using System.IO;
using System.Linq;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.PopUps;
using UiPlayer;
using UnityEngine;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>The foundation's jobs, run as the example runs them: the start component, a screen, input lines, frames.</summary>
    public class FoundationTests : PlayerTests
    {
        [Fact]
        public void DisplayStack_StacksClosesWithEscapeAndRefusesAStandardOpenOverAnother()
        {
            Open("makeshift");
            Assert.True(Drawn("A makeshift GUI"));

            // While another screen is showing, a Standard open returns false and leaves the stack
            // alone, so Stack is needed to push the console on top, which hides the lower screen.
            Assert.False(Program.Screens["console"](null, GuiActivateType.Standard));
            Open("console", GuiActivateType.Stack);
            Assert.True(Drawn("Settings console"));
            Assert.False(Drawn("A makeshift GUI"));

            // Escape closes only the top level, and the screen below comes back.
            Run("key Escape");
            Assert.False(Drawn("Settings console"));
            Assert.True(Drawn("A makeshift GUI"));

            // F9 toggles the global displayGUIs flag, so pressing it twice leaves drawing on for
            // later tests.
            Run("key F9");
            Assert.False(GuiDisplayBase.displayGUIs);
            Run("key F9");
            Assert.True(GuiDisplayBase.displayGUIs);
        }

        [Fact]
        public void StackRules_AddShowsBesideClosingTheTopRaisesTheLevelBelowAndForceReplaces()
        {
            Open("console");
            // Keeps the lower console window so its name can later be compared with the focused
            // control.
            var lower = ((SeltaVel.Ui.Consoles.IConsoleUi)GuiDisplayer.GetSingleton().ActiveGuis[0]).Windows[0];
            // Add shows a second screen beside the first in the same level, so both are drawn.
            Open("makeshift", GuiActivateType.Add);
            Assert.True(Drawn("A makeshift GUI") && Drawn("Settings console"));

            Open("console", GuiActivateType.Stack);
            Assert.False(Drawn("A makeshift GUI"));
            Assert.NotEqual(lower.ConsoleName, GUI.GetNameOfFocusedControl());
            // Closing the top level raises the one below, and a frame must run before both screens
            // reappear and focus returns to the lower console.
            GuiDisplayer.GetSingleton().CloseTopLevelOfUis();
            StandIn.Frame();
            Assert.True(Drawn("A makeshift GUI") && Drawn("Settings console"));
            Assert.Equal(lower.ConsoleName, GUI.GetNameOfFocusedControl());

            // Force replaces everything shown, so the console is gone.
            Open("makeshift", GuiActivateType.Force);
            Assert.False(Drawn("Settings console"));
        }

        [Fact]
        public void ConsoleWindow_TabsPromptCloseAndDraggedPositionKept()
        {
            Open("console");
            Assert.True(Drawn("Beep"));
            Run("click About");
            Assert.True(Drawn("SeltaVel.Ui example"));
            Assert.False(Drawn("Beep"));

            var before = StandIn.Find("Settings console").Rect;
            Run("drag Settings console 400");
            var after = StandIn.Find("Settings console").Rect;
            Assert.NotEqual(before.x, after.x);

            Run("click X");
            Assert.False(GuiDisplayer.GetSingleton().IsAnyGUIShowing());
            Open("console");
            // After closing with X and reopening, the dragged x comes back to one decimal place,
            // so the window keeps its position between openings.
            Assert.Equal(after.x, StandIn.Find("Settings console").Rect.x, 1);

            // Typing close and pressing Return closes the console just as the X button does.
            Run("type close", "key Return");
            Assert.False(GuiDisplayer.GetSingleton().IsAnyGUIShowing());
        }

        [Fact]
        public void TypedCommands_ClampNumbersAndReportUnknownOnes()
        {
            Open("console");
            var window = ((SeltaVel.Ui.Consoles.IConsoleUi)GuiDisplayer.GetSingleton().ActiveGuis[0]).Windows[0];
            // Process runs a line as if it were typed, and its reply is drawn only on the next
            // frame.
            window.Process("beep");
            StandIn.Frame();
            Assert.True(Drawn("Beeped"));
            // Adds a clamped float command for Volume on Program.Subject at run time, with getters
            // for 0, 1, the current value and 0.1, a setter and a label; it answers to "volume".
            window.Screen.CreateStandardSegment().AddInterpretter(new SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers.SubjectiveFloatClamped<Program.Settings>(
                SeltaVel.Ui.Consoles.Getters.M.m<Program.Settings>(0f), SeltaVel.Ui.Consoles.Getters.M.m<Program.Settings>(1f), SeltaVel.Ui.Consoles.Getters.M.m<Program.Settings>(s => s.Volume),
                SeltaVel.Ui.Consoles.Getters.M.m<Program.Settings>(0.1f), Program.Subject, null, (s, f) => s.Volume = f, (s, f) => "volume " + f, null, "volume"));
            // 7 is above the upper bound, so the value set is 1.
            window.Process("volume 7");
            Assert.Equal(1f, Program.Subject.Volume);
            // An argument that is not a number is reported as "not a command".
            window.Process("volume x");
            StandIn.Frame();
            Assert.Contains(StandIn.Drawn, t => t.Text != null && t.Text.Contains("not a command"));

            var hidden = false;
            // Puts a Hidden command in column 1 of a new two-column segment, and processing "hide"
            // runs its action, which sets the local flag.
            window.Screen.AddSegment(new SeltaVel.Ui.Consoles.Segments.ScreenSegmentColumns(window.Screen, 2)).AddInterpretter(new SeltaVel.Ui.Consoles.Interpretters.Simple.Hidden(
                SeltaVel.Ui.Consoles.Getters.M.m("Hide"), () => hidden = true, SeltaVel.Ui.Consoles.Getters.M.m(new SeltaVel.Ui.Tips.ToolTip("Hide")), "hide"), 1);
            window.Process("hide");
            Assert.True(hidden);
        }

        [Fact]
        public void Tooltip_ShowsItsTextAfterTheDelay()
        {
            Open("console");
            // The tooltip appears only after the pointer has rested on the control for a while,
            // and 20 frames are enough here.
            Run("hover Beep", "frames 20");
            Assert.True(Drawn("Play a beep"));
        }

        [Fact]
        public void Styles_FontSizeChangeMakesTheWindowTextGrow()
        {
            Open("console");
            var small = StandIn.Find("Beep").Rect.height;
            Run("fontsize 24");
            Assert.True(StandIn.Find("Beep").Rect.height > small);
            // The scaled sizing multiplies its base by the font size over 20, and the added fixed
            // sizing stays unscaled: at 24 that gives 100 × 24 / 20 + 12 = 132.
            var width = new PixelSizingScaledToFontSize(100f, Dimension.Width);
            width.Add(new PixelSizing(12f, Dimension.Width));
            Assert.Equal(100f * 24f / 20f + 12f, width.Pixels, 3);
            // Sets the size back so the larger font does not carry into other tests.
            Run("fontsize 14");
        }

        [Fact]
        public void GameEvents_AHandlerCalledNowGetsTheLastRaisedValue()
        {
            float deltaTime = 0f;
            Action<ITimeStep> handler = t => deltaTime = t.DeltaTime;
            // Passing true calls the handler at once with the last raised step, a 1/60 second
            // delta here; unregistering right away keeps it from running on later frames.
            GameEvents.UpdateEvent.RegWithEvent(handler, true);
            GameEvents.UpdateEvent.UnregWithEvent(handler);
            Assert.Equal(1f / 60f, deltaTime, 5);
        }

        [Fact]
        public void Popups_AnswerTheCallerAndCloseOnlyWhereTheyMay()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            // The confirm popup asks for the game to pause, ignores Escape, and frees the popup
            // once Yes is clicked.
            Open("confirm");
            Assert.True(GuiDisplayer.GetSingleton().IsGUITryingToPauseGame());
            Run("key Escape");
            Assert.True(Drawn("Delete the save?"));
            Run("click Yes");
            Assert.False(GuiPopUp.Instance.InUse);

            Open("text");
            // Clicking the existing Boat text and typing Ship gives BoatShip, and Return accepts
            // it.
            Run("click Boat", "type Ship", "key Return");
            Open("colour");
            Run("click Apply");
            // All three answers are checked at the end because every popup writes to the same
            // redirected output.
            Assert.Contains("> confirmed True", output.ToString());
            Assert.Contains("> text 'BoatShip' True", output.ToString());
            Assert.Contains("> colour", output.ToString());
        }
    }
}
