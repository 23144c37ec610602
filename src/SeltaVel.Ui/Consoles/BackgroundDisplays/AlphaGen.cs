/*
 * Produces a fade opacity for a background display. The alpha stays 0 until _createTime.Since
 * reaches 1. After that it steps once per update frame, rising by 0.025 or, while over is true,
 * falling by 0.075, and it is clamped to 0..1.
 */
using SeltaVel.Core.Help;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Widgets;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
    public class AlphaGen
    {
        /// <summary>
        /// Stamps the creation time, so that the initial hold at zero alpha counts from
        /// construction.
        /// </summary>
        public AlphaGen()
        {
            this._createTime.Now();
        }

        public void Run(bool over, out float alpha)
        {
            if (this._createTime.Since < 1f)
            {
                alpha = 0f;
                return;
            }
            // The frame-counter check makes repeated calls within one frame return the same alpha
            // without stepping it again. Starting from 0, fading in reaches 1 after 40 frames;
            // fading out from 1 takes 14 frames (13 × 0.075 = 0.975, then the clamp gives 0).
            if (this._lastFrame != GameTimer.Instance.FrameCounterUpdate)
            {
                this._lastFrame = GameTimer.Instance.FrameCounterUpdate;
                float fadeStep = 0.025f;
                if (over)
                {
                    this._alpha -= fadeStep * 3f;
                }
                else
                {
                    this._alpha += fadeStep;
                }
                this._alpha = Clamping.Clamp01(this._alpha);
            }
            alpha = this._alpha;
        }

        private ulong _lastFrame;

        private float _alpha = 0f;

        private RealTime _createTime = new RealTime();
    }
}
