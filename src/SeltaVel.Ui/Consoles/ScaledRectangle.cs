/*
 * A pixel rectangle given in coordinates on a 1280×800 reference screen and converted once at
 * construction, so x 640 on a 1920-wide screen becomes 960 pixels.
 */
namespace SeltaVel.Ui.Consoles
{
    public class ScaledRectangle : Pixel
    {
        public ScaledRectangle(float x, float y, float width, float height) : base(x / 1280f * UnityEngine.Screen.width,
            y / 800f * UnityEngine.Screen.height, width / 1280f * UnityEngine.Screen.width,
            height / 800f * UnityEngine.Screen.height)
        {
        }

        public ScaledRectangle(UnityEngine.Rect r) : this(r.x, r.y, r.width, r.height)
        {
        }
    }
}
