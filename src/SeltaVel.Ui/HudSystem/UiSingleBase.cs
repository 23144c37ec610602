/*
 * Base class for composite elements. It reads the HUD styles once at construction and offers the
 * key dimension, height layout options and left padding helpers that derived elements use while
 * drawing.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public abstract class UiSingleBase<T>
    {
        public ColorChangeOptions ColorChangeOption { get; set; } = ColorChangeOptions.Do;

        public Height EnsureHeight { get; set; } = Height.Ensure;

        /// <summary>
        /// The styles are read here, so ConsoleStyles.Instance must exist before any element is
        /// constructed.
        /// </summary>
        public UiSingleBase()
        {
            BarStyle = ConsoleStyles.Instance.Styles.Sliders.HudBar;
            BarStyleFull = ConsoleStyles.Instance.Styles.Sliders.HudBarFill;
            TextStyle = ConsoleStyles.Instance.Styles.Hud.Text;
            TextStylePadding = ConsoleStyles.Instance.Styles.Hud.TextWithPadding;
        }

        public virtual void Link(ICompositeCommands<T> commands)
        {
        }


        // Properties
        public float KeyDimension => ConsoleStyles.Instance.HudKeyDimension;
        public float KeyButtonDimension => ConsoleStyles.Instance.HudKeyButtonDimension;

        // Styles
        protected StylePlus BarStyle { get; }
        protected StylePlus BarStyleFull { get; }
        protected StylePlus TextStyle { get; }
        protected StylePlus TextStylePadding { get; }

        /// <summary>
        /// Ensure fixes the height to KeyDimension, while Min and Max bound it by KeyDimension. Any
        /// other Height value returns null.
        /// </summary>
        protected GUILayoutOption[] GetLayoutOptions()
        {
            if (EnsureHeight == Height.Ensure)
            {
                return new[] {GUILayout.Height(KeyDimension)};
            }

            if (EnsureHeight == Height.Min)
            {
                return new[] {GUILayout.MinHeight(KeyDimension)};
            }

            if (EnsureHeight == Height.Max)
            {
                return new[] {GUILayout.MaxHeight(KeyDimension)};
            }

            return null;
        }

        /// <summary>
        /// Changes the style in place by the truncated KeyDimension. A KeyDimension of 24.7 adds
        /// 24, and RemoveLeftPadding takes the same 24 away. The two cancel only if they are called
        /// in pairs while KeyDimension is unchanged.
        /// </summary>
        protected void AddLeftPadding(StylePlus style)
        {
            var padding = style.Style.padding;
            style.Style.padding = new RectOffset(padding.left + (int) KeyDimension, padding.right, padding.top, padding.bottom);
        }

        protected void RemoveLeftPadding(StylePlus style)
        {
            var padding = style.Style.padding;
            style.Style.padding = new RectOffset(padding.left - (int) KeyDimension, padding.right, padding.top, padding.bottom);
        }
    }
}
