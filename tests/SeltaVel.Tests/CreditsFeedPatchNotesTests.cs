/*
 * Drives the example's credits, developer feed and patch-notes screens through the shared test
 * player. Each test opens a screen by name, feeds it scripted input lines such as clicks, hovers
 * and scrolls, and then checks what the last frame drew. Drawn matches exact rich-text strings, so
 * the bold and colour tags in each expected string are part of the assertion. The tests also check
 * the URL or clipboard text each screen produced. The feed tests read the profile's MFeed.json to
 * see that dismissals outlive a reopening.
 */
using System;
using System.IO;
using System.Linq;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Examples.Credits;
using UnityEngine;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>The credits, the developer feed and the patch notes, run as the example opens them.</summary>
    public class CreditsFeedPatchNotesTests : PlayerTests
    {
        [Fact]
        public void Credits_FourTabsListTheirPeopleAndLinksOpen()
        {
            Open("credits");
            Assert.True(Drawn("<b><color=#ffffff>Alden Frost (Director, lead developer) (Scotland)</color></b>"));
            // Link labels open their address through Application, and the test reads the last
            // address back from LastOpenedUrl.
            Run("click Buy Alden a coffee");
            Assert.Equal("https://tips.example/aldenfrost", Application.LastOpenedUrl);

            // Hovering and scrolling by 40 brings a further row into view, and the grey colour tag
            // shows it is drawn in another colour than the first row.
            Run("hover Owen", "scroll 40");
            Assert.True(Drawn("<b><color=#808080>Iona (Artist) (England)</color></b>"));

            // Tabs switch when their caption is clicked, and each line acts on what the line
            // before left on screen, so the order of these steps matters.
            Run("scroll -40", "click Community");
            Assert.True(Drawn("<b><color=#ffffff>Th3_Wobbler (THE VOICE)</color></b>"));
            Run("click Attributions", "click Freesound");
            Assert.StartsWith("https://sounds.example/", Application.LastOpenedUrl);
            Run("click Backers");
            Assert.True(Drawn("From plushie with love"));
        }

        [Fact]
        public void Credits_BackersLargestAmountFirst()
        {
            Open("credits");
            Run("click Backers");
            // Maps each backer's exact drawn label, the name wrapped in bold and white tags, to
            // its amount; ToDictionary throws if two backers share a name.
            var amounts = new FtdCredits().Backers.ToDictionary(t => "<b><color=#ffffff>" + t.Name + "</color></b>", t => t.Amount);
            var drawn = StandIn.Drawn.Where(t => amounts.ContainsKey(t.Text)).Select(t => amounts[t.Text]).ToList();
            // Equal counts show the tab drew as many backer labels as there are backers.
            Assert.Equal(amounts.Count, drawn.Count);
            // Passes only if the amounts were drawn in non-increasing order: 50, 20, 20 passes,
            // while 20, 50 fails.
            Assert.Equal(drawn.OrderByDescending(t => t), drawn);
        }

        [Fact]
        public void Feed_ItemsDismissAndShowAgainLinksOpenAndBugsTab()
        {
            Open("feed");
            Assert.True(Drawn("Winter update") && Drawn("<i>Alden Frost</i>") && Drawn("<b>Faster loading</b>"));
            Run("click ...external link");
            Assert.Equal("https://forum.example/contest", Application.LastOpenedUrl);

            // Dismissing hides the Storms item, and "display full feed" brings it back.
            Run("click dismiss");
            Assert.False(Drawn("<b>Storms</b>"));
            Run("click display full feed");
            Assert.True(Drawn("<b>Storms</b>"));

            Run("click Known bugs", "click ... link to bug");
            Assert.True(Drawn("<b>Map flicker</b>"));
            Assert.Equal("https://bugs.example/1201", Application.LastOpenedUrl);

            // Force replaces the open feed with the bugs-only screen, so bug items are drawn and
            // news items are not.
            Open("feedbugs", GuiActivateType.Force);
            Assert.True(Drawn("<b>Missiles drift</b>"));
            Assert.False(Drawn("<b>Faster loading</b>"));
        }

        [Fact]
        public void Feed_DismissalKeptInTheProfileForTheNextFeedUntilCancelled()
        {
            // Dismissals are stored in MFeed.json in the current profile folder, and the test
            // reads that file directly.
            var file = Path.Combine(ProfileManager.Instance.GetProfileFolder(), "MFeed.json");
            Open("feed");
            Run("click dismiss");
            Assert.Contains("Storms", File.ReadAllText(file));

            // Force rebuilds the screen, so a hidden Storms item here proves the dismissal was
            // read back from the profile while other items still show.
            Open("feed", GuiActivateType.Force);
            Assert.False(Drawn("<b>Storms</b>"));
            Assert.True(Drawn("<b>Faster loading</b>"));

            // Showing the full feed again also removes the dismissal from the file.
            Run("click display full feed");
            Assert.DoesNotContain("Storms", File.ReadAllText(file));
            Open("feed", GuiActivateType.Force);
            Assert.True(Drawn("<b>Storms</b>"));
        }

        [Fact]
        public void PatchNotes_FiltersChangeTheTableAndTheSelectionGoesToTheClipboard()
        {
            Open("patchnotes");
            Assert.True(Drawn("3.4.1") && Drawn("Missiles") && Drawn("Remove"));
            // ToShortDateString follows the culture the test runs in, which is the form the
            // table's date must match.
            Assert.True(Drawn("Storms that build up over the sea") && Drawn(new DateTime(2026, 11, 30).ToShortDateString()) && Drawn("Addition"));
            // Rows of other versions stay hidden until clicking 3.4.1 adds that version to the
            // filter.
            Assert.False(Drawn("Fog banks over the sea"));

            Run("click 3.4.1");
            Assert.True(Drawn("Fog banks over the sea"));
            Run("click Save to system clipboard");
            Assert.Contains("3.4.1", GUIUtility.systemCopyBuffer);
            // Trim drops the trailing newline so it is not counted as an extra empty line, and the
            // copied text must then have exactly six lines.
            Assert.Equal(6, GUIUtility.systemCopyBuffer.Trim().Split('\n').Length);
        }

        [Fact]
        public void PatchNotes_RightClickKeepsOnlyThatOneAndTheFiltersCombine()
        {
            Open("patchnotes");
            // Right-clicking a category keeps only that one, so the removal row shows and the
            // addition row goes.
            Run("click 3.4.1", "rclick Remove");
            Assert.True(Drawn("The old loading screen tips"));
            Assert.False(Drawn("Storms that build up over the sea"));

            // Right-clicking a subject narrows the table further, and clicking Fix adds a type on
            // top of it, which shows the filters combine.
            Run("rclick Missiles");
            Assert.False(Drawn("The old loading screen tips"));
            Run("click Fix");
            Assert.True(Drawn("Missiles keep their course in strong wind") && Drawn("Missiles no longer lose their target in fog"));

            // Right-clicks the centre of the visible part of the 3.4.2 label with raw mouse
            // events, then draws a frame so the table narrows to that version.
            var versionCentre = StandIn.Drawn.First(t => t.Text == "3.4.2").VisibleRect.center;
            StandIn.MouseMove(versionCentre.x, versionCentre.y);
            StandIn.MouseDown(1);
            StandIn.MouseUp(1);
            StandIn.Frame();
            Assert.False(Drawn("Missiles no longer lose their target in fog"));
            Assert.True(Drawn("Missiles keep their course in strong wind"));
        }
    }
}
