/*
 * Shows an animated GIF as one full-width label: each UiEntry pass advances the reader by the
 * frame's delta time and draws the returned image with an empty caption, using the display texture
 * style.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using SeltaVel.Core.Gifs.Reader;
    using UnityEngine;

    public class ScreenSegmentGif : ScreenSegmentAbstract
    {
        private readonly GifReaderResources _gifReader;

        public ScreenSegmentGif(ConsoleUiScreen ourScreen, GifReaderResources gifReader)
            : base(ourScreen)
        {
            this._gifReader = gifReader;
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            var image = this._gifReader.NextImage(Time.deltaTime);

            var style = options._s.Display.TextureDisplay.Style;

            GUILayout.Label(new GUIContent(string.Empty, image), style, GUILayout.Width(options.MasterRect.width));
        }
    }
}
