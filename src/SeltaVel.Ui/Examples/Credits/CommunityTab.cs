/*
 * Renders the community tab of the credits: each entry in the focus's Community list becomes a
 * white credit titled with its name and role, followed by every one of its links.
 */
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Credits
{
    public class CommunityTab : CreditsBase
    {
        public static ILocFile _locFile;

        static CommunityTab()
        {
            _locFile = Loc.GetFile("Credits_CommunityTab");
        }

        public CommunityTab(ConsoleWindow window, Credits focus) : base(window, focus)
        {
        }

        public override void Build()
        {
            foreach (var modder in _focus.Community)
            {
                // String concatenation treats a null Name or Role as empty, so Name "Modder" with
                // a null Role gives "Modder ()".
                WriteCredit(modder.Name + " (" + modder.Role + ")", modder.Description, Color.white);

                // Links is enumerated without a null check, so each member must supply a
                // collection, even an empty one.
                foreach (var link in modder.Links)
                {
                    WriteLink(link.Description, link.Url);
                }
            }
        }

        public override Content Name =>
            new Content(_locFile.Get("Tab_Community", "Community"),
                new ToolTip(_locFile.Get("Section_Community_Tab", "See members of the community who have gone above and beyond to help")), "community");
    }
}
