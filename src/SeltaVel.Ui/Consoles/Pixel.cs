/*
 * Stores a window rectangle directly in screen pixels, unlike Fractional. GetRectUnity returns the
 * stored values unchanged, so the window keeps its pixel size when the resolution changes. Move,
 * resize and minimum operations read the Pixels value of each ISizing. The constructor is
 * protected, so instances come from subclasses such as ScaledRectangle.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public class Pixel : Rectangle
    {
        private float _height;
        private float _width;
        private float _x;
        private float _y;

        protected Pixel(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public override Rect GetRectUnity()
        {
            return new Rect(_x, _y, _width, _height);
        }

        public override void PutOnScreen(Rect movedRect, ISizing minWindowWidth, ISizing minWindowHeight)
        {
            _x = movedRect.x;
            _y = movedRect.y;

            // The clamp keeps the minimum window size on screen. On a 1280-wide screen with a
            // 300-pixel minimum width, x can go no further than 980.
            _x = Mathf.Clamp(_x, 0f, Screen.width - minWindowWidth.Pixels);
            _y = Mathf.Clamp(_y, 0f, Screen.height - minWindowHeight.Pixels);
        }

        public override void EnsureSize(ISizing minWidth, ISizing minHeight)
        {
            // The size only grows here, up to the minimum, and is never reduced.
            _width = Mathf.Max(_width, minWidth.Pixels);
            _height = Mathf.Max(_height, minHeight.Pixels);
        }

        public override void SetByResizerRect(Rect unityResizerRect, ISizing minWidth, ISizing minHeight)
        {
            var width = unityResizerRect.width;
            var y = unityResizerRect.y;
            var x = unityResizerRect.x;

            // The resizer strip lies under the window, so its right edge gives the width and its
            // top gives the bottom edge. For example, window y 100 and resizer y 400 give a height
            // of 300.
            _width = x + width - _x;
            _height = y - _y;
            // Applied after the drag so the window cannot be shrunk below the minimum, even when
            // the drag would produce a negative size.
            EnsureSize(minWidth, minHeight);
        }

        public override void MinimiseSize(ISizing width, ISizing height)
        {
            // Unlike EnsureSize, this sets the size exactly and can shrink it. The top-left corner
            // stays where it is.
            _width = width.Pixels;
            _height = height.Pixels;
        }

        public override void AddSize(ISizing horizontal, ISizing vertical)
        {
            // A null sizing leaves that axis unchanged.
            if (horizontal != null)
            {
                _width += horizontal.Pixels;
            }

            if (vertical != null)
            {
                _height += vertical.Pixels;
            }
        }

        public override bool Equals(object obj)
        {
            var pixel = obj as Pixel;
            return pixel != null &&
                   _x == pixel._x &&
                   _y == pixel._y &&
                   _width == pixel._width &&
                   _height == pixel._height;
        }

        public override int GetHashCode()
        {
            var hashCode = -2100647786;
            hashCode = hashCode * -1521134295 + _x.GetHashCode();
            hashCode = hashCode * -1521134295 + _y.GetHashCode();
            hashCode = hashCode * -1521134295 + _width.GetHashCode();
            hashCode = hashCode * -1521134295 + _height.GetHashCode();
            return hashCode;
        }
    }
}
