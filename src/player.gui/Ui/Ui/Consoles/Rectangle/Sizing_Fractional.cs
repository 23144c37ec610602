using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class FractionalSizing : Sizing
    {
        public FractionalSizing(float fractional, Dimension dimension) : base(dimension)
        {
            Fractional = fractional;
        }

        public override float Pixels => Fractional * (Dimension == Dimension.X ? Screen.width : Screen.height);

        public override float Scaled => Pixels * (Dimension == Dimension.X ? 1280f / Screen.width : 800f / Screen.height);

        public override void Add(ISizing additionalSize)
        {
            Fractional = Fractional + additionalSize.Fractional;
        }
    }
}
