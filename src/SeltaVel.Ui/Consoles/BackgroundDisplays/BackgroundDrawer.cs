using SeltaVel.Core.Timing;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
  public class BackgroundDrawer
  {
    public float GetAlphaFromMouseOVer (Rect masterRect)
    {
      int headerHeight = ConsoleStyles.Instance.Styles.Windows.HeaderHeight;
      Rect rectangle = masterRect;
      rectangle.x = 0f;
      rectangle.y = (float) headerHeight;
      rectangle.height -= (float) headerHeight;
      float result;
      this._alpha.Run (rectangle.Contains (Event.current.mousePosition), out result);
      return result;
    }

    private bool PickImage (UiBackgroundMode backgroundMode)
    {
      if (!this._pickedOnce)
      {
        this._pickedOnce = true;
        Texture2D tex;
        ImagerySelector.GetImage (out tex, backgroundMode.HasAFlagNoGarbage (UiBackgroundMode.RequirePersonalImageryTag));
        this._image = tex;
      }
      return (Object) this._image != (Object) null;
    }

    private Texture2D _image = (Texture2D) null;

    private readonly SignalGen _gen = new SignalGen();

    private readonly AlphaGen _alpha = new AlphaGen();

    private readonly MidPointSlerp _midPointSlerp = new MidPointSlerp();

    private readonly LowToHigh _x = new LowToHigh();

    private readonly LowToHigh _y = new LowToHigh();

    public void SetImage (Texture2D image)
    {
      this._image = image;
      this._pickedOnce = true;
    }

    public bool MouseOverLowerAlpha = true;

    public float Draw (Rect masterRect, float scrollY, UiBackgroundMode backgroundMode, Texture2D image)
    {
      this._image = image;
      return this.DrawCommon (masterRect, scrollY, backgroundMode);
    }

    public float Draw (Rect masterRect, float scrollY, UiBackgroundMode backgroundMode)
    {
      return !this.PickImage (backgroundMode) ? 0.0f : this.DrawCommon (masterRect, scrollY, backgroundMode);
    }

    private float DrawCommon (Rect masterRect, float scrollY, UiBackgroundMode backgroundMode)
    {
      float alp = this.MouseOverLowerAlpha && backgroundMode.HasAFlagNoGarbage (UiBackgroundMode.AlphaOnMouseOver) ? this.GetAlphaFromMouseOVer (masterRect) : 1f;
      float num1 = (float) this._image.width;
      float num2 = (float) this._image.height;
      float num3 = (float) Screen.width;
      float num4 = (float) Screen.height;
      float num5 = Mathf.Max (masterRect.height / num2, masterRect.width / num1);
      Rect rect = new Rect (-masterRect.x, -masterRect.y + scrollY, num1 * num5, num2 * num5);
      float num6 = rect.width - num3;
      float num7 = rect.height - num4;
      float x = masterRect.x;
      float num8 = -(num3 - (masterRect.x + masterRect.width) + num6);
      float y = masterRect.y;
      float num11 = -(num4 - (masterRect.y + masterRect.height) + num7);
      float num13 = y - num11;
      float num14;
      this._x.Run (out num14, num8, x);
      float num15 = 0.0f;
      if ((double) num13 > 200.0)
        this._y.Run (out num15, num11, y);
      float num16 = Core.Help.Clamping.Clamp (num14, num8, x);
      float num17 = Core.Help.Clamping.Clamp (num15, num11, y);
      rect.x += num16;
      rect.y += num17;
      GUI.color = new Color (1f, 1f, 1f, alp);
      GUI.DrawTexture (rect, (Texture) this._image, ScaleMode.ScaleToFit, true);
      GUI.color = Color.white;
      return alp;
    }

    bool _pickedOnce = false;
  }
}
