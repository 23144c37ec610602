/*
 * Style modifier that sets a fixed font size on a style.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public class ChangeFontSize : AbstractChange
    {
        private readonly int _size;

        public ChangeFontSize(int size)
        {
            _size = size;
        }

        public override void Change(StylePlus style)
        {
            style.Style.fontSize = _size;
        }

        /// <summary>
        /// Restores only fontSize, taking the value from the unmodified original.
        /// </summary>
        public override void Revert(StylePlus original, StylePlus copy)
        {
            copy.Style.fontSize = original.Style.fontSize;
        }
    }
}
