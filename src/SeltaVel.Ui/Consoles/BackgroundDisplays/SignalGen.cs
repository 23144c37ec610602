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
      if ((double) this._lastFrame != (double) GameTimer.Instance.FrameCounterUpdate)
      {
        this._lastFrame = GameTimer.Instance.FrameCounterUpdate;
        float num = (double) GameTimer.Instance.TimeScaleCache != 0.0 && (double) GameTimer.Instance.TimeScaleCache <= 1.0 ? GameTimer.Instance.DeltaTimeCache : 0.01f;
        this._xTime += num / xRange;
        this._yTime += num / yRange;
        this._x = this.Modulate (this._xTime);
        this._y = this.Modulate (this._yTime);
      }
      x = this._x;
      y = this._y;
    }

    private float Modulate (float sig)
    {
      float num = sig % 4f;
      return (double) num <= 3.0 ? ((double) num <= 2.0 ? ((double) num <= 1.0 ? num : 2f - num) : 2f - num) : num - 4f;
    }
  }
}
