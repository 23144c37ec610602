namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    // this is a style definition class that's not used in the Definitions namespace
    // I stuck it here
    [Serializable]
    public class M_Lore
    {
        /// <summary>
        /// Both labels start as empty StylePlus instances, so they are never null.
        /// </summary>
        public StylePlus Label_None = new StylePlus();

        public StylePlus Label_Corners = new StylePlus();
    }
}
