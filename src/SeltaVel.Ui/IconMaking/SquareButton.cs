/*
 * Draws the same 8x8 filled and bordered square as the Square maker, under its own id and name.
 * The designer is repainted for Hover with the alpha-raised fill, and the border is drawn again
 * after the fill.
 */
using System;
using SeltaVel.Ui.IconMaking;

namespace SeltaVel.Ui.IconMaking
{
    [Maker("c52608a2-6e64-487e-8d6f-2aff1a6241a5", "Square button", "A square button")]
  public class SquareButton : AbstractMaker
    {
        public override ModableIcons Make(PlayerProfiles.IconSetParameters p, Action<IconDesigner, string> onTest)
        {
            var set = new ModableIcons(new[] { 4, 4, 4, 4 }, "Square button");
            IconDesigner designer = new IconDesigner(8, 8);
            designer.Fill(p.FillColor);
            designer.Border(p.BorderColor, true, true, true, true);
            set.AddVariant(Variant.Normal, designer, onTest);

            designer.Fill(HoverAdjust(p.FillColor));
            designer.Border(p.BorderColor, true, true, true, true);
            set.AddVariant(Variant.Hover, designer, onTest);
            return set;
        }
    }
}
