/*
 * Generates two triangle waves that run between -1 and 1, advanced once per frame. xRange and
 * yRange give the seconds per phase unit, so a full period lasts four times the range.
 */
using SeltaVel.Core.Timing;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
  public class SignalGen
  {
    private ulong _lastFrame;

    private float _x = 0.0f;

    private float _y = 0.0f;

    private float _xTime = 0.0f;

    private float _yTime = 0.0f;

    public void Run (float xRange, float yRange, out float x, out float y)
    {
      if (this._lastFrame != GameTimer.Instance.FrameCounterUpdate)
      {
        this._lastFrame = GameTimer.Instance.FrameCounterUpdate;
        float deltaTime = GameTimer.Instance.TimeScaleCache != 0.0 && GameTimer.Instance.TimeScaleCache <= 1.0 ? GameTimer.Instance.DeltaTimeCache : 0.01f;
        this._xTime += deltaTime / xRange;
        this._yTime += deltaTime / yRange;
        this._x = this.Modulate (this._xTime);
        this._y = this.Modulate (this._yTime);
      }
      x = this._x;
      y = this._y;
    }

    /// <summary>
    /// Maps phase 0..4 onto a triangle: it rises from 0 to 1, falls back to 0 at 2 and to -1 at 3,
    /// then returns to 0 at 4. For example, 2.5 and 3.5 both give -0.5.
    /// </summary>
    private float Modulate (float sig)
    {
      float phase = sig % 4f;
      return phase <= 3.0 ? (phase <= 2.0 ? (phase <= 1.0 ? phase : 2f - phase) : 2f - phase) : phase - 4f;
    }
  }
}
