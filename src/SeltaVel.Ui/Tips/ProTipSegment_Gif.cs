/*
 * Shows an animated image in a tooltip, taking from the GIF reader the frame for the time passed
 * since the last draw. The constructor reads frame 0 only to learn a size, and uses 100 by 100
 * when no frame comes back. Each Draw moves the shared RealTime timer forward and copies the
 * frame's size and image into Content before drawing.
 */
using SeltaVel.Core.Widgets;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Core.Gifs.Reader;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
    public class ProTipSegment_Gif : ProTipSegmentAbstract
    {
        private int _width;
        private int _height;
        private GifReaderResources _gif;

        public ProTipSegment_Gif(GifReaderResources gif) : base(ConsoleStyles.Instance.Styles.Tooltip.TextureStyle.Style)
        {
            _gif = gif;
            var image = gif.NextImage(0);
            Content = new GUIContent("");
            if (image != null)
            {
                Content.image = image;
                _width = image.width;
                _height = image.height;
            }
            else
            {
                _width = 100;
                _height = 100;
            }
        }

        public override Vector2 SizeNeeded()
        {
            return new Vector2(_width, _height);
        }

        private RealTime _time = new RealTime();

        public override void Draw(Rect r)
        {
            // On the first draw the timer is started, so the first Since measures from now rather
            // than from an unset time.
            if (_time.NeverSet())
            {
                _time.Now();
            }

            // When Since exceeds 1 between draws, the animation restarts at the first slide
            // instead of stepping through the missed frames.
            if (_time.Since > 1)
            {
                _gif.ResetToFirstSlide();
                _time.Now();
            }

            var image = _gif.NextImage(_time.Since);

            // The timer is restarted after every fetch, so the next NextImage call gets only the
            // time since this draw.
            _time.Now();

            // When no frame is returned, nothing is drawn on this pass and the last size stays.
            if (image != null)
            {
                _width = image.width;
                _height = image.height;
                Content.image = image;
                CommonDraw(r, Content);
                GUILayout.BeginArea(r, ConsoleStyles.Instance.Styles.Tooltip.BoxStyle.Style);
                GUILayout.Label(Content, MainStyle, GUILayout.Width(_width), GUILayout.Height(_height));
                GUILayout.EndArea();
            }
        }
    }
}
