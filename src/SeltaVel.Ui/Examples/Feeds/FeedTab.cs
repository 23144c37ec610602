/*
 * Builds the developer feed tab: a header whose tooltip names the author and date, an italic row
 * with author and date, the summary, then one block per feed item with its heading, its content
 * and a row of link buttons. Each item's block and link row are always built but display only
 * while the item's state equals NotSeen. A closing button cancels every stored dismissal in the
 * current profile's MFeed module and clears the Dismissed flag on each item, so dismissed items
 * can show again.
 */
using SeltaVel.Core.DeveloperFeed;
using SeltaVel.Core.UnityCallbacks;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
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
    public class FeedTab : SuperScreen<Feed>
    {
        public static ILocFile _locFile;

        static FeedTab()
        {
            _locFile = Loc.GetFile("UI_Feeds_FeedTab");
        }

        public FeedTab(ConsoleWindow window, Feed focus) : base(window, focus)
        {
            Name = new Content(_locFile.Get("Tab_Feed", "Feed"), new ToolTip(_locFile.Get("Tab_Feed_Tip", "View the latest notices issues by the developers"), 200f));
        }

        public override void Build()
        {
            ScreenSegmentHeader header = CreateHeader(_focus.Title, new ToolTip(_locFile.Format("Header_Published", "Published by {0} on {1}", _focus.Author, _focus.Date), 200f));
            header.SpaceBelow = 20;

            var authors = CreateStandardHorizontalSegment();

            authors.SqueezeSides = true;

            authors.AddInterpretter(StringDisplay.Quick("<i>" + _focus.Author + "</i>"));
            authors.AddInterpretter(StringDisplay.Quick("<i>" + _focus.Date + "</i>"));

            var summary = CreateStandardSegment();
            summary.AddInterpretter(StringDisplay.Quick(_focus.Summary));
            summary.SpaceBelow = 40;

            for (var i = 0; i < _focus.Items.Count; i++)
            {
                var item = _focus.Items[i];
                var segment = CreateStandardSegment();
                var itemHeader = segment.AddInterpretter(StringDisplay.Quick("<b>" + item.Heading + "</b>"));
                itemHeader.Justify = TextAnchor.MiddleLeft;

                // An empty tooltip is turned into null, the same value a missing one would have,
                // before it is handed to StringDisplay.
                var tooltip = item.ToolTip;

                if (string.IsNullOrEmpty(tooltip))
                {
                    tooltip = null;
                }

                var content = segment.AddInterpretter(StringDisplay.Quick(item.Content, tooltip));
                var linc = CreateStandardHorizontalSegment();
                linc.SpaceBelow = 20;
                // The leading blank takes the first cell, so the link and dismiss buttons follow
                // it and justify to the right.
                linc.AddInterpretter(new Blank());

                if (item.HasUrl)
                {
                    // The click handler ignores its parameter and uses the captured item; item is
                    // declared inside the loop body, so each iteration captures its own and every
                    // button opens its own URL.
                    var button = linc.AddInterpretter(
                        SubjectiveButton<FeedItem>.Quick(item, _locFile.Get("Button_ExternalLink", "...external link"),
                            new ToolTip(_locFile.Format("Button_ExternalLink_Tip", "Open the URL ({0})", item.UrlLink), 200f), I => { OpenUrl.Open(item.UrlLink); }));
                    button.Style = M.m<FeedItem>(ConsoleStyles.Instance.Styles.Display.Hotlink);
                    button.Justify = TextAnchor.MiddleRight;
                }

                // Dismissal is handed to the MFeed module of the current profile, together with
                // the item bound to this button.
                var dismissButton = linc.AddInterpretter(
                    SubjectiveButton<FeedItem>.Quick(item, _locFile.Get("Button_DismissThisFeedItem", " ...dismiss this feed item"),
                        new ToolTip(_locFile.Format("Button_DismissThisFeedItem_Tip",
                                "Dismiss this feed item permanently. It will appear again if the item is updated to new a version (i.e. if the information changes).")),
                        I => ProfileManager.Instance.GetModule<MFeed>().DismissThisMessage(I)));
                dismissButton.Style = M.m<FeedItem>(ConsoleStyles.Instance.Styles.Display.Hotlink);
                dismissButton.TextColor = M.m<FeedItem>(Color.red);

                dismissButton.Justify = TextAnchor.MiddleRight;
                // Both the item's segment and its link row test for exact equality with NotSeen,
                // so they are shown only in that single state; for example, a state of NotSeen
                // plus Dismissed hides them.
                segment.SetConditionalDisplay(() => item.State == ItemState.NotSeen);
                linc.SetConditionalDisplay(() => item.State == ItemState.NotSeen);
            }

            CreateSpace(0);
            var undoSegment = CreateStandardHorizontalSegment();
            undoSegment.AddInterpretter(new Blank());
            undoSegment.SpaceBelow = 40;

            var undoButton = undoSegment.AddInterpretter(Button.Quick(_locFile.Get("Button_DisplayFullFeed", "<i>display full feed</i>"),
                new ToolTip(_locFile.Format("Button_DisplayFullFeed_Tip", "Cancels all dismissals, showing you the full feed")),
                () =>
                {
                    ProfileManager.Instance.GetModule<MFeed>().CancelDismissals();
                    // Clearing just the Dismissed bit with &= ~ leaves the other flags in place:
                    // an item at NotSeen plus Dismissed returns to NotSeen and shows again, while
                    // an item carrying some other flag stays hidden.
                    _focus.Items.ForEach(t => t.State &= ~ItemState.Dismissed);
                }));
            undoButton.Style = M.m<FeedItem>(ConsoleStyles.Instance.Styles.Display.Hotlink);
            undoButton.TextColor = M.m<FeedItem>(Color.green);
            undoButton.Justify = TextAnchor.MiddleRight;


        }
    }
}
