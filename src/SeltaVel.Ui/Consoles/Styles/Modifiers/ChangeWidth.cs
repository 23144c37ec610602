/*
 * Style modifier that fixes only the width of a style, leaving fixedHeight untouched; Revert
 * copies the original width back.
 */
namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public class ChangeWidth : AbstractChange
    {
        private readonly float _fixedWidth;

        public ChangeWidth(float fixedWidth)
        {
            _fixedWidth = fixedWidth;
        }

        public override void Change(StylePlus style)
        {
            style.Style.fixedWidth = _fixedWidth;
        }

        public override void Revert(StylePlus original, StylePlus copy)
        {
            copy.Style.fixedWidth = original.Style.fixedWidth;
        }
    }
}
