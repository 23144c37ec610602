/*
 * Base for style modifiers: Change edits a style, and Revert undoes that edit on a copy.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public abstract class AbstractChange : IStyleChange
    {
        public abstract void Change(StylePlus style);
        public abstract void Revert(StylePlus original, StylePlus copy);
    }
}
