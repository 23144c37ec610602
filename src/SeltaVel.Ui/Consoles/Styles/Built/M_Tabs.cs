/*
 * Built tab styles filled by N_Tabs.Build, which gives all four the tab definition's own margin.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Tabs
    {
        public StylePlus TabButton = new StylePlus();

        public StylePlus TabButtonAlternate = new StylePlus();

        public StylePlus TabButtonSelected = new StylePlus();

        public StylePlus TabLayout = new StylePlus();
    }
}
