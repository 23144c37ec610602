/*
 * Fills an 8x8 square with InteractColor and never calls Border, so the only difference on hover
 * is the alpha raised by HoverAdjust on the same designer.
 */
using SeltaVel.Ui.IconMaking;
using SeltaVel.PlayerProfiles;
using System;

namespace SeltaVel.Ui.IconMaking
{
  [Maker("4b67c002-66b7-4e66-82e1-054706ef1bcb", "Square button (borderless)", "A bordered square with an 'interaction' fill")]
  public class SquareButtonNoBorder : AbstractMaker
  {
    public override ModableIcons Make(IconSetParameters p, Action<IconDesigner, string> onTest)
    {
      ModableIcons set = new ModableIcons(new int[4]
      {
        4,
        4,
        4,
        4
      }, "Square button (borderless)");
      IconDesigner designer = new IconDesigner(8, 8);
      designer.Fill(p.InteractColor);
      set.AddVariant(Variant.Normal, designer, onTest);
      designer.Fill(this.HoverAdjust(p.InteractColor));
      set.AddVariant(Variant.Hover, designer, onTest);
      return set;
    }
  }
}
