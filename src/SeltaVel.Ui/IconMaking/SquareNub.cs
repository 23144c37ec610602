/*
 * Builds a 16x16 knob from a curved outline filled with InteractColor. Hover uses a separate
 * designer and passes both the border and fill colours through HoverAdjust, so only alpha changes
 * between the two variants.
 */
using SeltaVel.Ui.IconMaking;
using SeltaVel.PlayerProfiles;
using System;

namespace SeltaVel.Ui.IconMaking
{
  [Maker("445f13fa-9dc8-4dc6-a830-9d0020f9ec88", "Square knob", "A simple knob that can be pulled along a slider")]
  public class SquareNub : AbstractMaker
  {
    public override ModableIcons Make(IconSetParameters p, Action<IconDesigner, string> onTest)
    {
      ModableIcons set = new ModableIcons(new int[4]
      {
        2,
        2,
        4,
        4
      }, "Square nub");
      IconDesigner normalDesigner = new IconDesigner(16, 16);
      normalDesigner.CurvedBorder(0, 5, p.BorderColor);
      normalDesigner.FloodFill(p.InteractColor);
      set.AddVariant(Variant.Normal, normalDesigner, onTest);
      IconDesigner hoverDesigner = new IconDesigner(16, 16);
      hoverDesigner.CurvedBorder(0, 5, this.HoverAdjust(p.BorderColor));
      hoverDesigner.FloodFill(this.HoverAdjust(p.InteractColor));
      set.AddVariant(Variant.Hover, hoverDesigner, onTest);
      return set;
    }
  }
}
