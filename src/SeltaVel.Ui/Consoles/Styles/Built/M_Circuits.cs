/*
 * Serializable container of built styles for circuit drawing elements such as components, inputs
 * and outputs, boards, lines, values and grid lines.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Circuits
    {
        public StylePlus Component = new StylePlus();

        public StylePlus InOut = new StylePlus();

        public StylePlus Board = new StylePlus();

        public StylePlus Line = new StylePlus();

        public StylePlus Value = new StylePlus();

        public StylePlus GridLine = new StylePlus();
    }
}
