/*
 * Style modifier that sets both fixedWidth and fixedHeight of a style, and restores both from the
 * original on Revert.
 */
namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public class ChangeSize : AbstractChange
    {
        private readonly float _fixedWidth;
        private readonly float _fixedHeight;

        /// <summary>
        /// In a GUIStyle a fixed size of 0 means that dimension is not fixed, so passing 0 lets it
        /// size to content.
        /// </summary>
        public ChangeSize(float fixedWidth, float fixedHeight)
        {
            _fixedWidth = fixedWidth;
            _fixedHeight = fixedHeight;
        }

        public override void Change(StylePlus style)
        {
            style.Style.fixedWidth = _fixedWidth;
            style.Style.fixedHeight = _fixedHeight;
        }

        public override void Revert(StylePlus original, StylePlus copy)
        {
            copy.Style.fixedWidth = original.Style.fixedWidth;
            copy.Style.fixedHeight = original.Style.fixedHeight;
        }
    }
}
