/*
 * Style modifier with optional settings; only a font size is defined, and it is applied only when
 * set.
 */
namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public class ChangeMultiple : AbstractChange
    {
        public int? Size { get; set; }




        public override void Change(StylePlus style)
        {
            // With Size null, Change and Revert both leave the style unchanged.
            if (Size.HasValue)
            {
                style.Style.fontSize = Size.Value;
            }
        }

        public override void Revert(StylePlus original, StylePlus copy)
        {
            if (Size.HasValue)
            {
                copy.Style.fontSize = original.Style.fontSize;
            } 
        }
    }
}
