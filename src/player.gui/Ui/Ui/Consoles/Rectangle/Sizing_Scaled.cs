using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class ScaledSizing : Sizing
    {
        public ScaledSizing(float scaledSize, Dimension dimension) : base(dimension)
        {
            Scaled = scaledSize;
        }

        public override float Fractional => Scaled / (Dimension == Dimension.X ? 1280f : 800f);

        public override float Pixels => Scaled * (Dimension == Dimension.X ? Screen.width / 1280f : Screen.height / 800f);

        public override void Add(ISizing additionalSize)
        {
            Scaled = Scaled + additionalSize.Scaled;
        }
    }
}
