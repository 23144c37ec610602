/*
 * Draws a background texture with IMGUI, scaled to cover a window rectangle and panned slowly from
 * side to side. It can fade the image while the mouse is over the window body. The image is either
 * passed in on each call, set once with SetImage, or picked on the first parameterless Draw
 * through ImagerySelector; after one pick, no further pick is tried, even if none was found.
 * DrawCommon works out the cover scale, the pan range and the alpha, draws the image, and returns
 * the alpha it used.
 */
using SeltaVel.Core.Timing;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
  public class BackgroundDrawer
  {
    /// <summary>
    /// Tests the mouse against the window body below its header in window-local coordinates (x set
    /// to 0, y starting at the header height). AlphaGen turns that hit test into the current alpha.
    /// </summary>
    public float GetAlphaFromMouseOVer (Rect masterRect)
    {
      int headerHeight = ConsoleStyles.Instance.Styles.Windows.HeaderHeight;
      Rect rectangle = masterRect;
      rectangle.x = 0f;
      rectangle.y = headerHeight;
      rectangle.height -= headerHeight;
      float result;
      this._alpha.Run (rectangle.Contains (Event.current.mousePosition), out result);
      return result;
    }

    /// <summary>
    /// Picks only on the first call. Later calls just report whether an image is held, so a failed
    /// pick keeps returning false.
    /// </summary>
    private bool PickImage (UiBackgroundMode backgroundMode)
    {
      if (!this._pickedOnce)
      {
        this._pickedOnce = true;
        Texture2D tex;
        ImagerySelector.GetImage (out tex, backgroundMode.HasAFlagNoGarbage (UiBackgroundMode.RequirePersonalImageryTag));
        this._image = tex;
      }
      return this._image != null;
    }

    private Texture2D _image = null;

    private readonly SignalGen _gen = new SignalGen();

    private readonly AlphaGen _alpha = new AlphaGen();

    private readonly MidPointSlerp _midPointSlerp = new MidPointSlerp();

    private readonly LowToHigh _x = new LowToHigh();

    private readonly LowToHigh _y = new LowToHigh();

    /// <summary>
    /// Marks the image as picked, so the parameterless Draw uses it instead of searching.
    /// </summary>
    public void SetImage (Texture2D image)
    {
      this._image = image;
      this._pickedOnce = true;
    }

    /// <summary>
    /// When false, mouse-over fading is skipped and alpha stays 1, even if the mode asks for
    /// fading.
    /// </summary>
    public bool MouseOverLowerAlpha = true;

    /// <summary>
    /// Replaces the held image with the one given and skips selection. DrawCommon reads the image's
    /// size, so the image must not be null.
    /// </summary>
    public float Draw (Rect masterRect, float scrollY, UiBackgroundMode backgroundMode, Texture2D image)
    {
      this._image = image;
      return this.DrawCommon (masterRect, scrollY, backgroundMode);
    }

    public float Draw (Rect masterRect, float scrollY, UiBackgroundMode backgroundMode)
    {
      // Returns 0 and draws nothing when no image is available.
      return !this.PickImage (backgroundMode) ? 0.0f : this.DrawCommon (masterRect, scrollY, backgroundMode);
    }

    private float DrawCommon (Rect masterRect, float scrollY, UiBackgroundMode backgroundMode)
    {
      float alpha = this.MouseOverLowerAlpha && backgroundMode.HasAFlagNoGarbage (UiBackgroundMode.AlphaOnMouseOver) ? this.GetAlphaFromMouseOVer (masterRect) : 1f;
      float imageWidth = this._image.width;
      float imageHeight = this._image.height;
      float screenWidth = Screen.width;
      float screenHeight = Screen.height;
      // Cover scale is the larger of the height and width ratios, so the image fills the rect in
      // both directions. For example, a 1000x500 image in a 400x400 rect gets max(0.8, 0.4) = 0.8,
      // giving 800x320.
      float scale = Mathf.Max (masterRect.height / imageHeight, masterRect.width / imageWidth);
      Rect rect = new Rect (-masterRect.x, -masterRect.y + scrollY, imageWidth * scale, imageHeight * scale);
      float excessWidth = rect.width - screenWidth;
      float excessHeight = rect.height - screenHeight;
      float maxX = masterRect.x;
      // This reduces to masterRect.x + masterRect.width - scaled width. After -masterRect.x is
      // added, the image's left edge ranges from 0 down to width - scaled width. For example,
      // x=100, width=400 and scaled width 800 give offsets 100 to -300 and left edges 0 to -400,
      // which keeps the right edge at 400.
      float minX = -(screenWidth - (masterRect.x + masterRect.width) + excessWidth);
      float maxY = masterRect.y;
      float minY = -(screenHeight - (masterRect.y + masterRect.height) + excessHeight);
      float yTravel = maxY - minY;
      float xOffset;
      this._x.Run (out xOffset, minX, maxX);
      float yOffset = 0.0f;
      // Vertical panning runs only when the travel exceeds 200 pixels. Otherwise the y offset
      // stays 0 before clamping.
      if (yTravel > 200.0)
        this._y.Run (out yOffset, minY, maxY);
      float clampedXOffset = Core.Help.Clamping.Clamp (xOffset, minX, maxX);
      float clampedYOffset = Core.Help.Clamping.Clamp (yOffset, minY, maxY);
      rect.x += clampedXOffset;
      rect.y += clampedYOffset;
      // Tints with the alpha for this draw only, then resets to white so that later GUI calls are
      // not faded.
      GUI.color = new Color (1f, 1f, 1f, alpha);
      GUI.DrawTexture (rect, this._image, ScaleMode.ScaleToFit, true);
      GUI.color = Color.white;
      return alpha;
    }

    /// <summary>
    /// Set by the first PickImage call and by SetImage; once set, it stops further automatic
    /// selection.
    /// </summary>
    bool _pickedOnce = false;
  }
}
