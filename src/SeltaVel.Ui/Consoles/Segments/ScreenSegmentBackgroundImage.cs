/*
 * Draws a full-area background image inside an unstyled scroll view, then lays out the segment's
 * visible interpretters between two flexible spaces so they sit centred vertically. The background
 * comes from the shared UI profile's background modes, or from SetImage when one is assigned, and
 * the alpha the drawer reports on each pass is kept in LastAlphaOfImage for other code to read.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using SeltaVel.PlayerProfiles;
    using SeltaVel.Ui.Consoles.BackgroundDisplays;
    using UnityEngine;

    public class ScreenSegmentBackgroundImage : ScreenSegmentAbstract
    {
        private readonly MUi _options;

        private Vector2 _scroll = Vector2.zero;

        public BackgroundDrawer _drawer = new BackgroundDrawer() { MouseOverLowerAlpha = false };

        public Texture2D SetImage = null;

        public float LastAlphaOfImage = 0f;

        public ScreenSegmentBackgroundImage(ConsoleUiScreen ourScreen)
            : base(ourScreen) { this._options = ProfileManager.Instance.GetModule<MUi>(); }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            this._scroll = GUILayout.BeginScrollView(this._scroll, GUIStyle.none, GUIStyle.none);

            // The background is drawn before any interpretter, so the interpretters are painted on
            // top of it.
            if (this.SetImage == null) { this.LastAlphaOfImage = this._drawer.Draw(options.MasterRect, 0f, this._options.BackgroundModes); }
            else { this.LastAlphaOfImage = this._drawer.Draw(options.MasterRect, 0f, this._options.BackgroundModes, this.SetImage); }

            GUILayout.FlexibleSpace();

            foreach (var interpretter in this.Interpretters)
            {
                if (!interpretter.ShouldIDisplay()) { continue; }

                interpretter.Draw(options._s);
            }

            GUILayout.FlexibleSpace();
            GUILayout.EndScrollView();
        }
    }
}
