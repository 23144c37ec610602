/*
 * Collects one texture per Variant built from IconDesigner drawings, with an optional four-number
 * border, and applies the Normal and Hover textures to a TexPair. Under unit testing AddVariant
 * only passes each designer to a callback with a label, so no textures are stored.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
using Object = System.Object;

namespace SeltaVel.Ui.IconMaking
{
    public class ModableIcons
    {
        private readonly string _name;
        private Dictionary<Variant, Texture2D> Variants = new Dictionary<Variant, Texture2D>();

        public ModableIcons(int[] optionalBorder, string name)
        {
            _name = name;
            this.Border = optionalBorder;
        }

        public int[] Border { get; }

        public void AddVariant(Variant variant, IconDesigner icon, Action<IconDesigner, string> onTest)
        {
            if (SeltaVel.Core.Constants.Get.IsUnitTesting)
            {
                // The label is the name followed by the variant in parentheses, e.g. "name
                // (Hover)".
                onTest?.Invoke(icon, $"{_name} ({variant})");
                return;
            }

            Variants[variant] = icon.GetTexture2d();
        }

        public Texture2D GetVariant(Variant variant)
        {
            if (Variants.TryGetValue(variant, out var ret) ||
                Variants.TryGetValue(Variant.Normal, out ret))
                return ret;

            // Reached only when neither the variant nor Normal exists, and then this lookup throws
            // KeyNotFoundException.
            return Variants[Variant.Normal];
        }

        public void ApplyTo(TexPair pair)
        {
            pair.Normal = GetVariant(Variant.Normal);
            pair.Hover = GetVariant(Variant.Hover);
            if(Border != null)
                pair.Border = new RectOffset(Border[0], Border[1], Border[2], Border[3]);
        }
    }
}
