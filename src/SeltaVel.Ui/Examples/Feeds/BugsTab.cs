/*
 * Builds the known-bugs tab from the focused Bugs list: each bug still in the NotSeen state gets a
 * segment with a bold left-aligned title and a wrapped, centred description, and a bug with a URL
 * also gets a right-aligned hotlink button that opens it. State is read only while Build runs, so
 * the set of bugs shown is fixed for that build.
 */
using SeltaVel.Core.DeveloperFeed;
using SeltaVel.Core.UnityCallbacks;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Feeds
{
    public class BugsTab : SuperScreen<Bugs>
    {
        public static ILocFile _locFile;

        static BugsTab()
        {
            _locFile = Loc.GetFile("UI_Feeds_BugsTab");
        }

        public BugsTab(ConsoleWindow window, Bugs focus) : base(window, focus)
        {
            Name = new Content(_locFile.Get("Tab_KnownBugs", "Known bugs"), new ToolTip(_locFile.Get("Tab_KnownBugs_Tip", "View the latest information about current bugs"), 200f));
        }

        public override void Build()
        {
            for (var i = 0; i < _focus.BugList.Count; i++)
            {
                var thisItem = _focus.BugList[i];
                // Exact comparison: a bug whose state combines NotSeen with any other flag is
                // skipped.
                if (thisItem.State == ItemState.NotSeen)
                {
                    var segment = CreateStandardSegment();
                    segment.SpaceAbove = 30;
                    var header = segment.AddInterpretter(StringDisplay.Quick("<b>" + thisItem.Title + "</b>"));
                    header.Justify = TextAnchor.MiddleLeft;

                    var description = segment.AddInterpretter(StringDisplay.Quick(thisItem.Description, thisItem.ToolTip));
                    description.WrapText = true;
                    description.Justify = TextAnchor.MiddleCenter;

                    if (thisItem.HasUrl)
                    {
                        var linc = CreateStandardHorizontalSegment();
                        // A leading blank fills the first cell, so the link button lands after it
                        // and justifies to the right.
                        linc.AddInterpretter(new Blank(0));
                        // The callback receives the bug bound to the button and opens its UrlLink;
                        // the tooltip reuses the bug's own tooltip text.
                        var button = linc.AddInterpretter(SubjectiveButton<Bug>.Quick(thisItem, _locFile.Get("Button_LinkToBug", "... link to bug"),
                            new ToolTip(thisItem.ToolTip, 200f), (I) => { OpenUrl.Open(I.UrlLink); }));
                        button.Justify = TextAnchor.MiddleRight;
                        button.Style = M.m<Bug>(ConsoleStyles.Instance.Styles.Display.Hotlink);
                    }

                }
            }
        }
    }
}
