/*
 * Builds the two lore label styles into an M_Lore object; both are plain TexPairs, so each
 * receives the shared margin, padding and font size.
 */
using SeltaVel.Ui.Consoles.Styles.Built;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    [System.Serializable]
    public class N_Lore
    {
        public TexPair Label_None = new TexPair();
        public TexPair Label_Corners = new TexPair();

        public void Build(M_Lore built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            Label_None.Build(built.Label_None, commonMargin, commonPadding, fontSize);
            Label_Corners.Build(built.Label_Corners, commonMargin, commonPadding, fontSize);
        }
    }
}
