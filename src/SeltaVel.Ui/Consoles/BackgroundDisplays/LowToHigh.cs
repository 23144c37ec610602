/*
 * Produces a value that sweeps between a low and a high bound at 50 units per second, reversing at
 * each bound. The starting value is random within the bounds. It advances at most once per frame
 * counter value, so repeated Run calls in one frame return the same value.
 */
using SeltaVel.Core.Timing;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
  public class LowToHigh
  {
    private float _x = 0.0f;

    private bool _rising = true;

    private ulong _lastFrame;

    public void Run (out float x, float xLow, float xHigh)
    {
      if (this._lastFrame == 0)
        this._x = Random.Range (xLow, xHigh);
      if (this._lastFrame != GameTimer.Instance.FrameCounterUpdate)
      {
        this._lastFrame = GameTimer.Instance.FrameCounterUpdate;
        // Uses a fixed 0.01 s step when the time scale is 0 or above 1, so the sweep keeps moving
        // while paused and does not speed up.
        float deltaTime = GameTimer.Instance.TimeScaleCache != 0.0 && GameTimer.Instance.TimeScaleCache <= 1.0 ? GameTimer.Instance.DeltaTimeCache : 0.01f;
        float step = deltaTime * 50f;
        if (this._rising)
        {
          this._x += step;
          if (this._x > xHigh)
          {
            this._x = xHigh;
            this._rising = false;
          }
        }
        else
        {
          this._x -= step;
          if (this._x < xLow)
          {
            this._x = xLow;
            this._rising = true;
          }
        }
      }
      x = this._x;
    }
  }
}
