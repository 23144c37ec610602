/*
 * Style modifier that swaps the normal and hover background textures of a style, with static
 * helpers that build one for each named button look. The helpers read both textures from
 * ConsoleStyles.Instance.Styles.Textures at call time, so that instance and its textures must be
 * set up before they are called, and each call returns a new TexChange.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
    public class TexChange : AbstractChange
    {
        private readonly Texture2D _normal;
        private readonly Texture2D _hover;

        /// <summary>
        /// Either texture may be null; that background is then set to null in Change.
        /// </summary>
        public TexChange(Texture2D normal, Texture2D hover)
        {
            _normal = normal;
            _hover = hover;
        }

        public override void Change(StylePlus style)
        {
            style.Style.normal.background = _normal;
            style.Style.hover.background = _hover;
        }

        /// <summary>
        /// Both backgrounds are copied back from the original, the hover one included even if only
        /// the normal one differed.
        /// </summary>
        public override void Revert(StylePlus original, StylePlus copy)
        {
            copy.Style.normal.background = original.Style.normal.background;
            copy.Style.hover.background = original.Style.hover.background;
        }

        /// <summary>
        /// Each helper pairs a texture with its Over variant, which is used for the hover state.
        /// </summary>
        public static TexChange DeleteButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Delete, ConsoleStyles.Instance.Styles.Textures.DeleteOver);
        }

        public static TexChange BlankButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Blank, ConsoleStyles.Instance.Styles.Textures.BlankOver);
        }

        public static TexChange TickButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Tick, ConsoleStyles.Instance.Styles.Textures.TickOver);
        }

        public static TexChange FavouriteButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Favourite, ConsoleStyles.Instance.Styles.Textures.FavouriteOver);
        }

        public static TexChange DefaultProjectButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.DefaultProject, ConsoleStyles.Instance.Styles.Textures.DefaultProjectOver);
        }

        public static TexChange DownButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Down, ConsoleStyles.Instance.Styles.Textures.DownOver);
        }

        public static TexChange UpButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Up, ConsoleStyles.Instance.Styles.Textures.UpOver);
        }

        public static TexChange OrderButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Order, ConsoleStyles.Instance.Styles.Textures.OrderOver);
        }

        /// <summary>
        /// The payment look uses the Purchase and PurchaseOver textures.
        /// </summary>
        public static TexChange PaymentButton()
        {
            return new TexChange(ConsoleStyles.Instance.Styles.Textures.Purchase, ConsoleStyles.Instance.Styles.Textures.PurchaseOver);
        }
    }
}
