/*
 * Renders the attributions tab of the credits: Build walks the focus's Attributions list and
 * writes each entry as a white credit, followed by its link when one is present, using the writers
 * inherited from CreditsBase.
 */
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Credits
{
    public class AttributionsTab : CreditsBase
    {
        public static ILocFile _locFile;

        static AttributionsTab()
        {
            _locFile = Loc.GetFile("Credits_AttribuitionsTab");
       }

        public AttributionsTab(ConsoleWindow window, Credits focus) : base(window, focus)
        {
        }

        public override void Build()
        {
            foreach (var credit in _focus.Attributions)
            {
                // A null Name is written as empty text, while the Description is passed on
                // unchanged.
                WriteCredit(credit.Name ?? "", credit.Description, Color.white);
                if (credit.Link != null)
                {
                    WriteLink(credit.Link.Description, credit.Link.Url);
                }
            }

        }

        /// <summary>
        /// Expression-bodied, so every read builds a new Content and looks up the localised title
        /// and tooltip again.
        /// </summary>
        public override Content Name =>
            new Content(_locFile.Get("Tab_Attributions", "Attributions"),
                new ToolTip(_locFile.Get("Section_Attributions_Tip", "See all the people we need to thank")), "attributions");
    }
}
