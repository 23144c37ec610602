/*
 * Builds a 64x32 rounded button with a coloured inner line. MakeMe draws each variant on a new
 * designer, so Normal and Hover share no pixels. Hover passes both colours through HoverAdjust,
 * which raises only their alpha.
 */
using SeltaVel.Ui.IconMaking;
using SeltaVel.PlayerProfiles;
using System;

namespace SeltaVel.Ui.IconMaking
{
  [Maker("b0f4df69-c987-4549-b5f0-5cde351d4004", "Lined button", "A modern button with a coloured line on it.")]
  public class LinedButton : AbstractMaker
  {
    public override ModableIcons Make(IconSetParameters p, Action<IconDesigner, string> onTest)
    {
      ModableIcons set = new ModableIcons(new int[4]
      {
        16,
        16,
        4,
        4
      }, "Lined button");
      set.AddVariant(Variant.Normal, this.MakeMe(p.InteractColor, p.BorderColor), onTest);
      set.AddVariant(Variant.Hover, this.MakeMe(this.HoverAdjust(p.InteractColor), this.HoverAdjust(p.BorderColor)), onTest);
      return set;
    }

    private IconDesigner MakeMe(SeltaVel.Core.Types.Rgba fill, SeltaVel.Core.Types.Rgba border)
    {
      IconDesigner iconDesigner = new IconDesigner(64, 32);
      // The outer curve and flood fill form the body in the fill colour. The curve with first
      // argument 1 is also in the fill colour, and the one with first argument 3 draws the visible
      // line in the border colour.
      iconDesigner.CurvedBorder(0, 16, fill);
      iconDesigner.FloodFill(fill);
      iconDesigner.CurvedBorder(1, 14, fill);
      iconDesigner.CurvedBorder(3, 14, border);
      return iconDesigner;
    }
  }
}
