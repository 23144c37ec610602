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
      if ((double) this._lastFrame == 0.0)
        this._x = Random.Range (xLow, xHigh);
      if ((double) this._lastFrame != (double) GameTimer.Instance.FrameCounterUpdate)
      {
        this._lastFrame = GameTimer.Instance.FrameCounterUpdate;
        float num1 = (double) GameTimer.Instance.TimeScaleCache != 0.0 && (double) GameTimer.Instance.TimeScaleCache <= 1.0 ? GameTimer.Instance.DeltaTimeCache : 0.01f;
        float num2 = num1 * 50f;
        if (this._rising)
        {
          this._x += num2;
          if ((double) this._x > (double) xHigh)
          {
            this._x = xHigh;
            this._rising = false;
          }
        }
        else
        {
          this._x -= num2;
          if ((double) this._x < (double) xLow)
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
