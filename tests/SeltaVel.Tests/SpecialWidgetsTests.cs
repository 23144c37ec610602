/*
 * Exercises the special widgets and HUD pieces, checking drawn positions, counts and the "> ..."
 * lines the example writes to the console. Console output goes to a per-test StringWriter. Dispose
 * empties the shared displayer, tutorial refusals, ticker and crit store, and destroys scene
 * objects the screens create, so no widget carries over into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Special.Benchmarkers;
using SeltaVel.Ui.Special.Darkening;
using SeltaVel.Ui.Special.ExplodingTexts;
using SeltaVel.Ui.Special.InfoStore;
using SeltaVel.Ui.Special.MessageWindow;
using SeltaVel.Ui.Special.ScrollingMessages;
using SeltaVel.Ui.Special.Tips;
using UiPlayer;
using UnityEngine;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>The special widgets and HUD pieces, run from the example's screens.</summary>
    public class SpecialWidgetsTests : PlayerTests, IDisposable
    {
        private readonly StringWriter _output = new StringWriter();

        public SpecialWidgetsTests()
        {
            // Each instance gets its own writer, so checks see only this test's output.
            Console.SetOut(_output);
        }

        public void Dispose()
        {
            GuiDisplayer.GetSingleton().Uis.Clear();
            TutorialSettings.AvailabilityOf.Refused.Clear();
            ScrollingMessage.Instance.ClearAll();
            CritStore.Crits.Clear();
            // The final frame lets the destroys and clears take effect before the next test.
            new[] { "Overlays", "Benchmarker", "ObjViewer" }.Select(GameObject.Find).Where(t => t != null).ToList().ForEach(UnityEngine.Object.Destroy);
            StandIn.Frame();
        }

        private static int Count(string text) => StandIn.Drawn.Count(t => t.Text == text);

        [Fact]
        public void InfoStore_LinesWithTheIconARepeatRefreshesLinesExpireAndTheTutorialRefusalOfF9AddsOne()
        {
            Open("messages");
            // The question-mark icon is drawn on the same row as its line.
            Assert.Equal(StandIn.Find("Welcome aboard").Rect.y, StandIn.Drawn.First(t => t.Text == "questionMark").Rect.y);
            InfoStore.Add("Reloading");
            StandIn.Frames(180);
            // Re-adding after 180 frames restarts the line's time, so at frame 330 it shows once
            // while the welcome line has expired.
            InfoStore.Add("Reloading");
            StandIn.Frames(150);
            Assert.Equal(1, Count("Reloading"));
            Assert.False(Drawn("Welcome aboard"));

            // This tutorial refuses F9, so the HUD stays on and a line explains why.
            Run("key F9");
            Assert.True(GuiDisplayBase.displayGUIs);
            Assert.True(Drawn("Disabling of the HUD has been disabled in this tutorial"));
        }

        [Fact]
        public void InfoStore_PurgesExpiredLinesOnlyPastFiftyEntries()
        {
            GuiDisplayer.GetSingleton().Uis.Add(new Program.HudUi { Draw = () => InfoStore.DisplayInfo(10, 1) });
            InfoStore.Add("Kept while few");
            var few = InfoStore.InfoCount;
            // Even after 900 frames the few entries aren't purged.
            StandIn.Frames(900);
            Assert.Equal(few, InfoStore.InfoCount);

            // 51 more lines take the count past fifty, and after the wait every expired line is
            // purged.
            Enumerable.Range(0, 51).ToList().ForEach(i => InfoStore.Add("Line " + i));
            StandIn.Frames(900);
            Assert.Equal(0, InfoStore.InfoCount);
        }

        [Fact]
        public void Messages_CritTickerStripClicksAndExplodingTextWithoutItsSceneComponent()
        {
            Open("messages");
            Assert.True(Drawn("penetrateshield"));
            var ticker = StandIn.Find("Storm warning: winds of 40 knots").Rect.x;
            // The right-click writes "> right Ammo low" while the ticker keeps scrolling left.
            Run("rclick Ammo low", "click Docked");
            Assert.True(StandIn.Find("Storm warning: winds of 40 knots").Rect.x < ticker);
            Assert.Contains("> right Ammo low", _output.ToString());
            Assert.True(Drawn("Docked seen"));
            // With no scene component the singleton is a fake, and "Battle Begins!" never shows.
            Assert.IsType<FakeExplodingTextOverlay>(ExplodingTextOverlay.GetSingleton());
            Assert.False(Drawn("Battle Begins!"));

            var vertical = new MessageWindow(new Rect(100, 300, 0, 0), 120, 30, 3, false);
            vertical.AddMessage(new Program.StripMessage("Below"));
            GuiDisplayer.GetSingleton().Uis.Add(new Program.HudUi { Draw = vertical.Display });
            // The window starts at (100, 300), so a press at (150, 308) lands on its first line.
            Run("move 150 308", "press");
            Assert.True(Drawn("Below seen"));
        }

        [Fact]
        public void Loading_SceneChangeDarkensShowsLoadingAndATipThatChangesAfterTenSeconds()
        {
            Open("makeshift");
            Open("loading");
            Assert.False(Drawn("A makeshift GUI"));
            // The darkening is a texture as wide as the screen.
            Assert.Contains(StandIn.Drawn, t => t.Kind == "texture" && t.Rect.width == Screen.width);
            Assert.True(Drawn("LOADING"));
            var tips = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "data", "tips.txt"));
            // The first tip comes from data/tips.txt beside the test binaries.
            Assert.Contains(StandIn.Drawn, t => tips.Contains(t.Text));

            new TipsOfTheDayCollection(new List<LocalStringScraped> { new LocalStringScraped("Tips", "only", "The only tip") });
            StandIn.Frame();
            Assert.False(Drawn("The only tip"));
            // A new one-tip collection isn't shown at once. After 601 frames, just past ten
            // seconds at the 60 frames per second the benchmark test measures, the shown tip
            // changes to it.
            StandIn.Frames(601);
            Assert.True(Drawn("The only tip"));

            PauseDarkeningGui.Instance.EndSceneChange();
            // Real sleeps between frames let the fade finish, so later tests don't start under the
            // darkening.
            while (PauseDarkeningGui.Instance.GetSceneLoadAlpha() > 0.05f)
            {
                StandIn.Frame();
                Thread.Sleep(15);
            }
        }

        [Fact]
        public void Production_NoteRisesOverItsWorldPositionAndIsGoneAfterFiveSeconds()
        {
            Open("production");
            var y = StandIn.Find("Metal: 12 kg").Rect.y;
            StandIn.Frames(60);
            // The note rises within 60 frames and is gone by 310, past five seconds.
            Assert.True(StandIn.Find("Metal: 12 kg").Rect.y < y);
            StandIn.Frames(250);
            Assert.False(Drawn("Metal: 12 kg"));
        }

        [Fact]
        public void Overlay_SlidesOutOnHoverWithTheConsoleLinesBesideTheAlwaysOnLayer()
        {
            Open("overlay");
            Assert.True(Drawn("SeltaVel 1.0"));
            Assert.False(Drawn("Overlay opened"));
            // With the mouse 5 pixels from the right edge, the overlay slides out within 5 frames.
            Run("move " + (Screen.width - 5) + " 400", "frames 5");
            Assert.True(Drawn("Overlay opened"));

            GuiDisplayer.GetSingleton().CloseAllUis();
            StandIn.Frame();
            Assert.False(Drawn("Overlay opened"));
        }

        [Fact]
        public void Benchmarker_ItsKeyStartsAndStopsAReportOfFramesPerSecond()
        {
            Open("benchmark");
            Run("key F10");
            StandIn.Frames(120);
            // F10 starts a benchmark, and 120 frames later the label reads FPS 60. F10 again
            // removes the label and stores one benchmark.
            Assert.StartsWith("FPS 60", StandIn.Find("FPS").Text);
            Run("key F10");
            Assert.Null(StandIn.Find("FPS"));
            Assert.Equal(60f, Benchmarker.GetSingleton().Benchmarks.Single().Fps, 0);
        }

        [Fact]
        public void ObjViewer_SpinsTheItemSeenByItsCameraInTheRect()
        {
            Open("objviewer");
            Assert.True(Drawn("Ship 0°"));
            StandIn.Frames(60);
            // 60 frames turn the item 30 degrees.
            Assert.True(Drawn("Ship 30°"));
            var camera = GameObject.Find("ObjViewer").transform.Find("camera").GetComponent<Camera>();
            // The viewport is the drawn rect as fractions of 1280 by 800, with y counted from the
            // bottom: 1 - 700/800 = 0.125 puts the bottom edge 700 pixels down.
            Assert.Equal(new Rect(900 / 1280f, 1 - 700 / 800f, 300 / 1280f, 200 / 800f), camera.rect);
        }

        [Fact]
        public void WorldButtons_IconClickReturnsTrueAndHoveringThePrimaryDotShowsItsChildren()
        {
            Open("worldbuttons");
            Assert.False(Drawn("Repair"));
            // The crate is an icon, so it is found by its tooltip.
            var crate = StandIn.Drawn.First(t => t.Tooltip == "zzcrate").Rect;
            Run("move " + crate.center.x + " " + crate.center.y, "press");
            Assert.Contains("> crate clicked", _output.ToString());

            Run("hover Boat");
            Assert.True(Drawn("Repair"));
            // The mouse moves away after the click. 130 frames later the repair is logged and the
            // children have closed.
            Run("click Repair", "move 10 10");
            StandIn.Frames(130);
            Assert.Contains("> repair Boat", _output.ToString());
            Assert.False(Drawn("Repair"));
        }

        [Fact]
        public void Hud_PiecesInARowAClickSaysWhichButtonAndANullSubjectDrawsNothing()
        {
            Open("hud");
            var name = StandIn.Find("Boat").Rect;
            Assert.Equal(name.x, StandIn.Find("G").Rect.x);
            // The question mark sits 40 pixels in from the name's right edge, and Health starts at
            // or after that edge.
            Assert.Equal(name.xMax - 40, StandIn.Drawn.First(t => t.Text == "questionMark").Rect.x);
            Assert.True(StandIn.Find("Health 0.7").Rect.x >= name.xMax);
            // No Target piece is drawn, the case the test name gives as a null subject.
            Assert.Null(StandIn.Find("Target"));

            Run("click Boat", "rclick Boat");
            Assert.Contains("> hud left click", _output.ToString());
            Assert.Contains("> hud right click", _output.ToString());
        }
    }
}
