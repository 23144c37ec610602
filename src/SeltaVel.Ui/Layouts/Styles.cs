/*
 * Holds a selected and an unselected button style, both copied from the console styler. Each is
 * resized to six HUD key widths minus two by one key high, with a two-pixel right margin. GetStyle
 * falls back to whichever style exists when the requested one is null, and with no argument it
 * asks for the unselected style.
 */
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Consoles.Styles.Modifiers;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public class Styles
    {
        public Styles()
        {
            this.SelectedStyle = ConsoleStyles.Instance.Styler.Buttons.ButtonSelected.HardCopy(new IStyleChange[]
            {
                new ChangeSize(ConsoleStyles.Instance.Styles.HudKeyDimension * 6f - 2f, ConsoleStyles.Instance.Styles.HudKeyDimension),
                new ChangeMargin(new RectOffset(0, 2, 0, 0))
            });
            this.UnselectedStyle = ConsoleStyles.Instance.Styler.Buttons.Button.HardCopy(new IStyleChange[]
            {
                new ChangeSize(ConsoleStyles.Instance.Styles.HudKeyDimension * 6f - 2f, ConsoleStyles.Instance.Styles.HudKeyDimension),
                new ChangeMargin(new RectOffset(0, 2, 0, 0))
            });
        }

        public StylePlus SelectedStyle { get; set; }

        public StylePlus UnselectedStyle { get; set; }

        public StylePlus GetStyle(bool selected)
        {
            if (selected && this.SelectedStyle != null)
            {
                return this.SelectedStyle;
            }
            if (!selected && this.UnselectedStyle != null)
            {
                return this.UnselectedStyle;
            }
            // Reached only when the requested style is null: returns the other one, or null if
            // both are null.
            return this.UnselectedStyle ?? this.SelectedStyle;
        }

        public StylePlus GetStyle()
        {
            return this.GetStyle(false);
        }
    }
}
