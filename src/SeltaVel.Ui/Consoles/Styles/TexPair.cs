/*
 * Serializable descriptions of a style's background textures, colours, border, alignment, font and
 * wrap, which Build writes into a StylePlus. The four-argument Build first runs the virtual
 * two-argument Build and then applies the shared margin and padding. The subclasses pass null for
 * the shared values they replace, and their two-argument override writes their own Margin or
 * Padding instead. Because that inner call is virtual, the most derived override runs even when it
 * is entered through a base Build.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles
{
    [System.Serializable]
    public class TexPair
    {
        public Texture2D Normal;
        public Texture2D Hover;
        /// <summary>
        /// DrawnTexture becomes StylePlus.Texture, the image drawn inside the content, not a
        /// background.
        /// </summary>
        public Texture2D DrawnTexture;

        public RectOffset Border = new RectOffset();

        public Color NormalColor;
        public Color HoverColor;
        public Color TextColor;
        public Color BackgroundColor;

        public TextAnchor Alignment = TextAnchor.MiddleCenter;
        public FontStyle Style = FontStyle.Normal;
        /// <summary>
        /// A value of 0 means no scaling; otherwise the font size is multiplied and rounded, e.g.
        /// 14 × 1.2 = 16.8 gives 17.
        /// </summary>
        public float FontSizeFactor = 1f;
        public bool WordWrap = false;



        public TexPair()
        {
            NormalColor = Color.white;
            HoverColor = Color.cyan;
            TextColor = Color.white;
            BackgroundColor = Color.white;
        }

        public virtual void Build(StylePlus style, RectOffset margin, RectOffset padding, int fontSize)
        {
            Build(style, fontSize);
            
            if (FontSizeFactor != 0f)
            {
                style.Style.fontSize = Mathf.RoundToInt(fontSize * FontSizeFactor);
            }

            // A null margin or padding leaves whatever the two-argument Build set, which is how
            // subclasses keep their own values.
            if (margin != null)
            {
                style.Style.margin = margin;
            }

            if (padding != null)
            {
                style.Style.padding = padding;
            }
        }

        public virtual void Build(StylePlus style, int fontSize)
        {
            style.Style.normal.background = Normal;
            style.Style.normal.textColor = NormalColor;
            style.Style.hover.background = Hover;
            style.Style.hover.textColor = HoverColor;
            style.Style.border = Border;
            // The unscaled size is written first, so a factor of 0 still sets a font size.
            style.Style.fontSize = fontSize;

            if (FontSizeFactor != 0f)
            {
                style.Style.fontSize = Mathf.RoundToInt(fontSize * FontSizeFactor); 
            }

            style.Style.alignment = Alignment;
            style.Style.fontStyle = Style;
            style.Style.wordWrap = WordWrap;

            style.TextTint = TextColor;
            style.BackgroundTint = BackgroundColor;

            style.Texture = DrawnTexture;
        }
    }

    [System.Serializable]
    public class TexPairWithMargin : TexPair
    {
        public RectOffset Margin = new RectOffset();

        public override void Build(StylePlus style, int fontSize)
        {
            base.Build(style, fontSize);
            style.Style.margin = Margin;
        }

        public override void Build(StylePlus style, RectOffset margin, RectOffset padding, int fontSize)
        {
            base.Build(style, null, padding, fontSize);
        }
    }

    [System.Serializable]
    public class TexPairWithPadding : TexPair
    {
        public RectOffset Padding = new RectOffset();

        public override void Build(StylePlus style, int fontSize)
        {
            base.Build(style, fontSize);
            style.Style.padding = Padding;
        }

        public override void Build(StylePlus style, RectOffset margin, RectOffset padding, int fontSize)
        {
            base.Build(style, margin, null, fontSize);
        }
    }

    [System.Serializable]
    public class TexPairMarginAndPadding : TexPairWithPadding
    {
        public RectOffset Margin = new RectOffset();

        public override void Build(StylePlus style, int fontSize)
        {
            base.Build(style, fontSize);
            style.Style.margin = Margin;
        }
        
        public override void Build(StylePlus style, RectOffset margin, RectOffset padding, int fontSize)
        {
            // Passing null for both makes the chain keep this pair's own Margin and Padding:
            // TexPairWithPadding's override forwards to TexPair, whose virtual call lands back in
            // this class's two-argument Build.
            base.Build(style, null, null, fontSize);
        }
    }
}
