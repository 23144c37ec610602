/*
 * Keeps textures for UI styles keyed by style name; each name holds an Icons record with one
 * texture per Variant and an optional shared border. The Style overloads convert the enum to its
 * string name and call the string versions, so both use the same dictionary. A missing variant
 * falls back to Normal, and ApplyToTexPair copies Normal, Hover and any border onto a TexPair.
 */
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;


namespace SeltaVel.Ui.IconMaking
{
    public class IconSet
    {
        private readonly Dictionary<string, Icons> _styles = new Dictionary<string, Icons>();

        public void SetIcon(Style style, Texture2D tex, RectOffset border = null)
        {
            SetIcon(style.ToString(), Variant.Normal, tex, border);
        }

        public void SetIcon(Style style, Variant variant, Texture2D tex, RectOffset border = null)
        {
            SetIcon(style.ToString(), variant, tex, border);
        }


        public Icons SetIcon(string style, Variant variant, Texture2D tex, RectOffset border = null)
        {
            // The entry is created on first use; adding the same variant again replaces its
            // texture.
            if (!_styles.TryGetValue(style, out var icons))
            {
                icons = new Icons(style);
                _styles[style] = icons;
            }

            // A null border keeps any border set earlier, so later variants need not repeat it.
            icons.Border = border ?? icons.Border;
            icons.AddVariant(variant, tex);
            return icons;
        }
            
        public Texture2D GetIcon(Style style)
        {
            return GetIcon(style, Variant.Normal);
        }

        public Texture2D GetIcon(Style style, Variant variant)
        {
            return GetIcon(style.ToString(), variant);
        }


        public Texture2D GetIcon(string style, Variant variant)
        {
            // Gives null for an unknown style, and also for a known style that has neither the
            // variant nor Normal.
            return _styles.TryGetValue(style, out var icon) ?
                icon.GetVariant(variant) :
                null;
        }

        public Icons GetIcons(Style style)
        {
            return GetIcons(style.ToString());
        }

        public Icons GetIcons(string style)
        {
            return _styles.TryGetValue(style, out var ret) ?
                ret :
                null;
        }

        public void ApplyToTexPair(TexPair pair, Style style)
        {
            // The style must have been set before: GetIcons gives null for an unknown one, and the
            // calls below would then throw NullReferenceException.
            var icons = this.GetIcons(style);
            pair.Normal = icons.GetVariant(Variant.Normal);
            pair.Hover = icons.GetVariant(Variant.Hover);
            if (icons.Border != null)
                pair.Border = icons.Border;
        }
    }

    public class Icons
    {
        public readonly string Style;
        public RectOffset Border { get; set; } = null;
        Dictionary<Variant, Texture2D> Variants = new Dictionary<Variant, Texture2D>();

        public Icons(string style)
        {
            this.Style = style;
        }

        public void AddVariant(Variant variant, Texture2D tex)
        {
            Variants[variant] = tex;
        }
        
        /// <summary>
        /// Falls back to Normal when the requested variant was never added, and gives null when
        /// Normal is missing too.
        /// </summary>
        public Texture2D GetVariant(Variant variant)
        {
            if (Variants.TryGetValue(variant, out var ret) ||
                Variants.TryGetValue(Variant.Normal, out ret))
                return ret;

            return null;
        }
    }
}
