/*
 * Draws a 32x32 slider track from one spline. The curve runs from the top-right corner in to a
 * thin horizontal bar spanning 0.05–0.9 across and 0.42–0.58 high, then back out to the
 * bottom-right corner, so the bar flares to the full right edge. Both colours go through
 * MakeLowAlpha, so their alpha is at most 50.
 */
using SeltaVel.Ui.IconMaking;
using SeltaVel.PlayerProfiles;
using System;
using UnityEngine;

namespace SeltaVel.Ui.IconMaking
{
  [Maker("5b67c002-66b7-5e66-82e1-054706ef1bcb", "Fancy slider", "A fancy curved bar for the slider nub to move along")]
  public class FancySliderBar : AbstractMaker
  {
    public override ModableIcons Make(IconSetParameters p, Action<IconDesigner, string> onTest)
    {
      ModableIcons set = new ModableIcons(new int[4]
      {
        14,
        20,
        2,
        2
      }, "Fancy slider");
      IconDesigner designer = new IconDesigner(32, 32);
      designer.Spline(new Vector2[]
      {
        new Vector2(1f, 1f),
        new Vector2(1f, 1f),
        new Vector2(0.9f, 0.58f),
        new Vector2(0.05f, 0.58f),
        new Vector2(0.05f, 0.42f),
        new Vector2(0.9f, 0.42f),
        new Vector2(1f, 0f),
        new Vector2(1f, 0f)
      }, 40, this.MakeLowAlpha(p.BorderColor), true);
      // The seed (31,16) is the middle of the right-hand column, where the flared end spans from
      // top to bottom, so it lies inside the outline.
      designer.FloodFill(31, 16, this.MakeLowAlpha(p.FillColor));
      // Redraws the same outline after the fill so it sits on top of the fill colour. Only the
      // final flag differs from the first pass.
      designer.Spline(new Vector2[]
      {
        new Vector2(1f, 1f),
        new Vector2(1f, 1f),
        new Vector2(0.9f, 0.58f),
        new Vector2(0.05f, 0.58f),
        new Vector2(0.05f, 0.42f),
        new Vector2(0.9f, 0.42f),
        new Vector2(1f, 0f),
        new Vector2(1f, 0f)
      }, 40, this.MakeLowAlpha(p.BorderColor), false);
      set.AddVariant(Variant.Normal, designer, onTest);
      // Hover reuses the unchanged designer, so both variants show the same image.
      set.AddVariant(Variant.Hover, designer, onTest);
      return set;
    }
  }
}
