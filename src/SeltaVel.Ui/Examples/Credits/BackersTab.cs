/*
 * Renders the backers tab of the credits as one localised introductory paragraph followed by a
 * white credit entry per backer, in whatever order the focus's Backers list already holds them,
 * since no sorting happens here.
 */
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Credits
{
    public class BackersTab : CreditsBase
    {
        public static ILocFile _locFile;

        static BackersTab()
        {
            _locFile = Loc.GetFile("Credits_BackersTab");
        }

        public BackersTab(ConsoleWindow window, Credits focus) : base(window, focus)
        {
        }

        public override void Build()
        {
            var segment = CreateStandardSegment();

            // The introduction goes into a segment created before the loop, so it sits above every
            // backer entry; the English text is only the fallback passed to the localisation
            // lookup.
            segment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Display_KoFi", "These kind people have donated to the Ko-fi account at https://ko-fi.example/exampledev. They are listed in decending order with the most generous at the top. This list was last updated on 24/10/2018. Every £20 equates to approximately an hour of coding or art work which is enough to add a small feature, fix a few bugs and generally improve the game. So thanks to all who have bought the game, donated, and encouraged others to buy :)")));

            foreach (var backer in _focus.Backers)
            {
                // Only Name and Message are shown, with a null Name written as empty text; Amount
                // is not used here.
                WriteCredit(backer.Name ?? "", backer.Message, Color.white);
            }
        }

        public override Content Name =>
            new Content(_locFile.Get("Tab_Backers", "Backers"),
                new ToolTip(_locFile.Get("Section_Backers_Tip", "The kind people who have donated extra money towards development")), "backers");
    }
}
