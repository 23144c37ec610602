/*
 * Definition of the text-entry and name-box styles. Build accepts a common margin but passes it
 * only to NameBoxPanel; TextEnter and NameBoxLeftHandSide receive null for margin, and
 * NameBoxPanel receives null for padding.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_TextEdit
    {
        public TexPair TextEnter = new TexPair();

        public TexPair NameBoxLeftHandSide = new TexPair();

        public TexPair NameBoxPanel = new TexPair();
        public void Build(M_TextEdit built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            this.TextEnter.Build(built.TextEnter, null, commonPadding, fontSize);
            this.NameBoxLeftHandSide.Build(built.NameBoxLeftHandSide, null, commonPadding, fontSize); // no margin
            this.NameBoxPanel.Build(built.NameBoxPanel, commonMargin, null, fontSize); // no padding
        }
    }
}
