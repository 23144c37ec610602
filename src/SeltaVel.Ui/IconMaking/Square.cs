/*
 * Builds an 8x8 square filled with FillColor and bordered in BorderColor. The hover variant reuses
 * the designer, refills it with HoverAdjust's colour and then redraws the border so it sits on top
 * of the new fill.
 */
using System;
using SeltaVel.Ui.IconMaking;

namespace SeltaVel.Ui.IconMaking
{
    [Maker("e8eec10e-b8db-4fea-a148-1ad581856282", "Bordered and filled square", "A bordered square with a fill.")]
    public class Square : AbstractMaker
    {
        public override ModableIcons Make(PlayerProfiles.IconSetParameters p, Action<IconDesigner, string> onTest)
        {
            var set = new ModableIcons(new[] { 4, 4, 4, 4 }, "Bordered and filled square");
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
