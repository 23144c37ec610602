/*
 * Smooths a 2D point towards the target passed in. Once per frame it moves a deltaTime fraction of
 * the remaining gap, then writes the smoothed point back through the ref arguments; the first call
 * starts from the target itself.
 */
using SeltaVel.Core.Timing;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
  public class MidPointSlerp
  {
    public void Run (ref float x, ref float y)
    {
      if (this._lastFrame == 0)
      {
        this._x = x;
        this._y = y;
      }
      if (this._lastFrame != GameTimer.Instance.FrameCounterUpdate)
      {
        this._lastFrame = GameTimer.Instance.FrameCounterUpdate;
        float deltaTime = GameTimer.Instance.TimeScaleCache != 0.0 && GameTimer.Instance.TimeScaleCache <= 1.0 ? GameTimer.Instance.DeltaTimeCache : 0.01f;
        // For example, at deltaTime 0.02, moving from 0 towards 100 gives 2.
        this._x = Mathf.Lerp (this._x, x, deltaTime * 1f);
        this._y = Mathf.Lerp (this._y, y, deltaTime * 1f);
      }
      x = this._x;
      y = this._y;
    }

    private float _x = 0.0f;

    private float _y = 0.0f;

    private ulong _lastFrame = 0;
  }
}
