/*
 * Definition of the tab styles. Build takes no margin argument. All four styles use this object's
 * own serialized CommonMargin, which starts as a new RectOffset with zero on every side, and they
 * share the padding and font size passed in.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Tabs
    {
        public TexPairWithMargin TabButton = new TexPairWithMargin();

        public TexPairWithMargin TabButtonAlternate = new TexPairWithMargin();

        public TexPairWithMargin TabButtonSelected = new TexPairWithMargin();

        public TexPair TabLayout = new TexPair();

        /// <summary>
        /// This is set through serialization, not passed in by the caller.
        /// </summary>
        public RectOffset CommonMargin = new RectOffset();
        public void Build(M_Tabs built, RectOffset commonPadding, int fontSize)
        {
            this.TabButton.Build(built.TabButton, this.CommonMargin, commonPadding, fontSize);
            this.TabButtonAlternate.Build(built.TabButtonAlternate, this.CommonMargin, commonPadding, fontSize);
            this.TabButtonSelected.Build(built.TabButtonSelected, this.CommonMargin, commonPadding, fontSize);
            this.TabLayout.Build(built.TabLayout, this.CommonMargin, commonPadding, fontSize);
        }
    }
}
