/*
 * Writes the circuit-related style definitions into an M_Circuits object, one Build call per style
 * with the shared margin, padding and font size.
 */
using SeltaVel.Ui.Consoles.Styles.Built;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    [System.Serializable]
    public class N_Circuits
    {
        /// <summary>
        /// The initializer creates a TexPairWithMargin, whose overridden Build applies the pair's
        /// own Margin in place of commonMargin while still taking commonPadding.
        /// </summary>
        public TexPair Component = new TexPairWithMargin();
        public TexPair InOut = new TexPairWithMargin();
        public TexPair Board = new TexPair();
        public TexPair Line = new TexPair();
        public TexPair Value = new TexPair();
        public TexPair GridLine = new TexPair();

        public void Build(M_Circuits built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            Component.Build(built.Component, commonMargin, commonPadding, fontSize);
            InOut.Build(built.InOut, commonMargin, commonPadding, fontSize);
            Board.Build(built.Board, commonMargin, commonPadding, fontSize);
            Line.Build(built.Line, commonMargin, commonPadding, fontSize);
            Value.Build(built.Value, commonMargin, commonPadding, fontSize);
            GridLine.Build(built.GridLine, commonMargin, commonPadding, fontSize);
        }
    }
}
