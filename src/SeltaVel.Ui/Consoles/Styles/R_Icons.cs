/*
 * Holds one static TexLoader per UI icon, each built from a resource path under "R_Icons/". The
 * fields are created when the class is first touched and are shared by every caller that reads
 * them.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    using SeltaVel.Core.ResourceAccess;

    public static class R_Icons
    {
        /// <summary>
        /// Each loader is constructed with a path string alone; the texture file is named by that
        /// string, not by the field name.
        /// </summary>
        public static TexLoader QuestionMark = new TexLoader("R_Icons/questionMark");

        public static TexLoader Button = new TexLoader("R_Icons/button");

        public static TexLoader Warning = new TexLoader("R_Icons/warning");

        public static TexLoader Error = new TexLoader("R_Icons/error");

        public static TexLoader InfoSign = new TexLoader("R_Icons/infoSign");

        public static TexLoader MenuResume = new TexLoader("R_Icons/MenuResume");

        public static TexLoader MenuOptions = new TexLoader("R_Icons/MenuOptions");

        /// <summary>
        /// The field name and the resource name differ here: Analytics points at "DataPrivacyIcon".
        /// </summary>
        public static TexLoader Analytics = new TexLoader("R_Icons/DataPrivacyIcon");

        public static TexLoader MenuLoadVehicle = new TexLoader("R_Icons/MenuLoadVehicle");

        public static TexLoader MenuSaveVehicle = new TexLoader("R_Icons/MenuSaveVehicle");

        public static TexLoader MenuOpenBuildGuide = new TexLoader("R_Icons/MenuOpenBuildGuide");

        public static TexLoader MenuOpenManual = new TexLoader("R_Icons/MenuOpenManual");

        public static TexLoader MenuDestroyAllVehicles = new TexLoader("R_Icons/MenuDestroyAllVehicles");

        public static TexLoader MenuDestroyEnemyVehicles = new TexLoader("R_Icons/MenuDestroyEnemyVehicles");

        public static TexLoader MenuRestart = new TexLoader("R_Icons/MenuRestart");

        public static TexLoader MenuNewCampaign = new TexLoader("R_Icons/MenuNewCampaign");

        public static TexLoader MenuLoadCampaign = new TexLoader("R_Icons/MenuLoadCampaign");

        public static TexLoader MenuSaveCampaign = new TexLoader("R_Icons/MenuSaveCampaign");

        public static TexLoader MenuReturnToMainMenu = new TexLoader("R_Icons/MenuReturnToMainMenu");

        public static TexLoader MenuStartDesigner = new TexLoader("R_Icons/MenuStartDesigner");

        public static TexLoader MenuLearnToPlay = new TexLoader("R_Icons/MenuLearnToPlay");

        public static TexLoader MenuChangeProfile = new TexLoader("R_Icons/MenuChangeProfile");

        public static TexLoader MenuNewAdventure = new TexLoader("R_Icons/MenuNewAdventure");

        public static TexLoader MenuLoadAdventure = new TexLoader("R_Icons/MenuLoadAdventure");

        public static TexLoader MenuSaveAdventure = new TexLoader("R_Icons/MenuSaveAdventure");

        public static TexLoader MenuMissionSetup = new TexLoader("R_Icons/MenuMissionSetup");

        public static TexLoader MenuLauncher = new TexLoader("R_Icons/MenuLauncher");

        public static TexLoader MenuCreateMods = new TexLoader("R_Icons/MenuCreateMods");

        public static TexLoader MenuWorkshopMods = new TexLoader("R_Icons/MenuWorkshopMods");

        public static TexLoader MenuCreatePlanets = new TexLoader("R_Icons/MenuCreatePlanets");

        public static TexLoader MenuWorkshopPlanets = new TexLoader("R_Icons/MenuWorkshopPlanets");

        public static TexLoader MenuWorkshopVehicles = new TexLoader("R_Icons/MenuWorkshopVehicles");

        public static TexLoader MenuWorkshopBrowse = new TexLoader("R_Icons/MenuWorkshopBrowse");

        public static TexLoader MenuHostMultiplayer = new TexLoader("R_Icons/MenuHostMultiplayer");

        public static TexLoader MenuJoinMultiplayer = new TexLoader("R_Icons/MenuJoinMultiplayer");

        public static TexLoader MenuLeaderboards = new TexLoader("R_Icons/MenuLeaderboards");

        public static TexLoader MenuReleaseNotes = new TexLoader("R_Icons/MenuReleaseNotes");

        public static TexLoader MenuCredits = new TexLoader("R_Icons/MenuCredits");

        public static TexLoader MenuEmail = new TexLoader("R_Icons/MenuEmail");

        public static TexLoader MenuDiscord = new TexLoader("R_Icons/MenuDiscord");

        public static TexLoader MenuForum = new TexLoader("R_Icons/MenuForum");

        public static TexLoader MenuFacebook = new TexLoader("R_Icons/MenuFacebook");

        public static TexLoader MenuReddit = new TexLoader("R_Icons/MenuReddit");

        public static TexLoader MenuTwitter = new TexLoader("R_Icons/MenuTwitter");

        public static TexLoader MenuSteam = new TexLoader("R_Icons/MenuSteam");

        public static TexLoader MenuWiki = new TexLoader("R_Icons/MenuWiki");

        public static TexLoader MenuBugs = new TexLoader("R_Icons/MenuBugs");

        public static TexLoader MenuVideo = new TexLoader("R_Icons/MenuVideo");

        /// <summary>
        /// GreenTick and the arrow icons below it take no "Menu" prefix in their resource names.
        /// </summary>
        public static TexLoader GreenTick = new TexLoader("R_Icons/GreenTick");

        public static TexLoader RightArrow = new TexLoader("R_Icons/RightArrow");

        public static TexLoader LeftArrow = new TexLoader("R_Icons/LeftArrow");

        public static TexLoader ArrowDown = new TexLoader("R_Icons/ArrowDown");

        /// <summary>
        /// The resource name is plural ("MenuCustomBattles") while the field name is singular.
        /// </summary>
        public static TexLoader MenuCustomBattle = new TexLoader("R_Icons/MenuCustomBattles");
    }
}
