/*
 * Fixed drawing-depth constants for the GUI layers, running from Tooltip at 0 up to Hud at 6, each
 * a distinct value.
 */
namespace SeltaVel.Ui.Displayer
{
    public static class UiDepths
    {
        public static readonly int Tooltip = 0;

        public static readonly int DarkeningMessage = 1;

        public static readonly int Darkening = 2;

        public static readonly int UiOverlay = 3;

        public static readonly int Ui = 4;

        public static readonly int UiOpportunistic = 5;

        public static readonly int Hud = 6;
    }
}
