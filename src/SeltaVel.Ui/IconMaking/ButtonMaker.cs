/*
 * Builds a 16x16 rounded button in two variants. Normal is a double curved outline in BorderColor
 * filled with InteractColor. Hover is the same designer repainted with the hover colour plus one
 * more outline pass.
 */
using SeltaVel.Ui.IconMaking;

namespace SeltaVel.Ui.IconMaking
{
 
    [Maker("9acbe776-5df2-4fd8-9c8c-b9eb45d21a87", "Standard button", "A rounded button")]
    public class ButtonMaker : AbstractMaker
    {
        public override ModableIcons Make(PlayerProfiles.IconSetParameters p, System.Action<IconDesigner, string> onTest)
        {
            var set = new ModableIcons(new[] { 6, 6, 6, 6 }, "Standard button");
            IconDesigner designer = new IconDesigner(16, 16);
            designer.CurvedBorder(0, 7, p.BorderColor);
            designer.CurvedBorder(1, 7, p.BorderColor);
            designer.FloodFill(p.InteractColor);
            set.AddVariant(Variant.Normal, designer, onTest);

            // The designer is reused, so the hover image starts from the normal drawing. The
            // CurvedBorder with first argument 2 adds to the two outlines already there.
            designer.FloodFill(HoverAdjust(p.InteractColor));
            designer.CurvedBorder(2, 7, p.BorderColor);
            set.AddVariant(Variant.Hover, designer, onTest);
            return set;
        }
    }
}
