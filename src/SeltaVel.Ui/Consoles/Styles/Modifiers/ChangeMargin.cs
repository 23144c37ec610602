/*
 * Style modifier that replaces a style's margin with a stored RectOffset.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public class ChangeMargin : AbstractChange
    {
        private readonly RectOffset _margin;

        public ChangeMargin(RectOffset margin)
        {
            _margin = margin;
        }

        public override void Change(StylePlus style)
        {
            style.Style.margin = _margin;
        }

        /// <summary>
        /// Puts the original's margin back on the copy; no other field is touched.
        /// </summary>
        public override void Revert(StylePlus original, StylePlus copy)
        {
            copy.Style.margin = original.Style.margin;
        }
    }
}
