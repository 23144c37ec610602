/*
 * Opens the developer feed window: a large centred window with a feed tab and a bugs tab built
 * from the focused DeveloperFeed, switching to the bugs tab when the constructor's flag asks for
 * it.
 */
using SeltaVel.Core.DeveloperFeed;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Localisation;

namespace SeltaVel.Ui.Examples.Feeds
{
    public class FeedUi : ConsoleUi<SeltaVel.Core.DeveloperFeed.DeveloperFeed>
    {
        public static ILocFile _locFile;
        private readonly bool _openToBugs;

        static FeedUi()
        {
            _locFile = Loc.GetFile("UI_FeedUI");
        }

        public FeedUi(SeltaVel.Core.DeveloperFeed.DeveloperFeed feed, bool openToBugs) : base(feed)
        {
            _openToBugs = openToBugs;
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            ConsoleWindow window = NewWindow(0, _locFile.Get("WindowTitle", "Developer feed"), WindowSizing.GetCentralLarge());
            window.SetMultipleTabs(new FeedTab(window, _focus.TheFeed), new BugsTab(window, _focus.TheBugs));
            window.DisplayTextPrompt = false;

            if (_openToBugs)
            {
                // Index 1 is the second tab passed to SetMultipleTabs, the bugs tab, provided
                // AllScreens keeps that order; this line must run after SetMultipleTabs.
                window.Screen = window.AllScreens[1];
            }

            return window;

        }
    }
}
