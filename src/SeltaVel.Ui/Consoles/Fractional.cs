/*
 * Stores a window rectangle as fractions of the screen, so the same values follow any resolution.
 * GetRectUnity multiplies them by the current Screen size on every call. Move and resize
 * operations take Unity pixel rects and convert them back to fractions before storing them.
 * ISizing minima are read through their Fractional value, and subclasses decide how MinimiseSize
 * places the shrunk rectangle.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public abstract class Fractional : Rectangle
    {
        /// <summary>
        /// Values are fractions of screen width or height, where 1 is the full screen. They are
        /// protected so subclasses such as CentralRectangle can reposition directly.
        /// </summary>
        protected float _fractionalHeight;
        protected float _fractionalWidth;
        protected float _fractionalX;
        protected float _fractionalY;

        protected Fractional(float x, float y, float width, float height)
        {
            _fractionalX = x;
            _fractionalY = y;
            _fractionalWidth = width;
            _fractionalHeight = height;
        }

        public override Rect GetRectUnity()
        {
            // For example, on a 1920×1080 screen an x of 0.25 gives 480 pixels.
            return new Rect(
                Screen.width * _fractionalX,
                Screen.height * _fractionalY,
                Screen.width * _fractionalWidth,
                Screen.height * _fractionalHeight);
        }

        public override void PutOnScreen(Rect movedRect, ISizing minWindowWidth, ISizing minWindowHeight)
        {
            // The dragged pixel position is turned back into fractions before clamping.
            _fractionalX = movedRect.x / Screen.width;
            _fractionalY = movedRect.y / Screen.height;

            // The clamp keeps at least the minimum window size on screen. With a minimum width of
            // 0.2, x can go no further than 0.8.
            _fractionalX = Mathf.Clamp(_fractionalX, 0f, 1f - minWindowWidth.Fractional);
            _fractionalY = Mathf.Clamp(_fractionalY, 0f, 1f - minWindowHeight.Fractional);
        }

        public override void EnsureSize(ISizing minWidth, ISizing minHeight)
        {
            // The size only ever grows here, so a rectangle already larger than the minimum is
            // left alone.
            _fractionalWidth = Mathf.Max(minWidth.Fractional, _fractionalWidth);
            _fractionalHeight = Mathf.Max(minHeight.Fractional, _fractionalHeight);
        }

        public override void SetByResizerRect(Rect unityResizerRect, ISizing minWidth, ISizing minHeight)
        {
            // The resizer strip sits directly under the window (see GetResizerUnityRect). Its
            // right edge therefore sets the width, and its top sets the window bottom.
            var width = unityResizerRect.width / Screen.width;
            var y = unityResizerRect.y / Screen.height;
            var x = unityResizerRect.x / Screen.width;

            // For example, with window x 0.1, resizer x 0.1 and resizer width 0.5, the width
            // becomes 0.5. With window y 0.2 and resizer y 0.7, the height becomes 0.5.
            _fractionalWidth = x + width - _fractionalX;
            _fractionalHeight = y - _fractionalY;


            // Applied after the drag so the window cannot be shrunk below the minimum, including
            // when the resizer is dragged above the window's top.
            EnsureSize(minWidth, minHeight);
        }

        public override void AddSize(ISizing horizontal, ISizing vertical)
        {
            // A null sizing leaves that axis unchanged, so callers can grow one direction only.
            if (horizontal != null)
            {
                _fractionalWidth += horizontal.Fractional;
            }

            if (vertical != null)
            {
                _fractionalHeight += vertical.Fractional;
            }
        }

        /// <summary>
        /// Equality compares all four fractions exactly, so values that differ only by float
        /// rounding are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var fractional = obj as Fractional;
            return fractional != null &&
                   _fractionalX == fractional._fractionalX &&
                   _fractionalY == fractional._fractionalY &&
                   _fractionalWidth == fractional._fractionalWidth &&
                   _fractionalHeight == fractional._fractionalHeight;
        }

        public override int GetHashCode()
        {
            // The hash combines the same four fields that Equals compares, keeping the two
            // consistent.
            var hashCode = -1604565548;
            hashCode = hashCode * -1521134295 + _fractionalX.GetHashCode();
            hashCode = hashCode * -1521134295 + _fractionalY.GetHashCode();
            hashCode = hashCode * -1521134295 + _fractionalWidth.GetHashCode();
            hashCode = hashCode * -1521134295 + _fractionalHeight.GetHashCode();
            return hashCode;
        }
    }
}
