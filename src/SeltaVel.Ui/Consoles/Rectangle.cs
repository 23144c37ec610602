/*
 * Base for window rectangles. It derives the resizer strip, the header bar and the full occupied
 * area from a subclass's GetRectUnity. The resizer is a 15-pixel strip directly below the window.
 * GetFullRequiredRectUnity adds the same 15 to the height, so it covers both the window and its
 * strip.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public abstract class Rectangle : IRectangle
    {
        public abstract Rect GetRectUnity();
        public Rect GetResizerUnityRect()
        {
            var windowLocation = GetRectUnity();

            return new Rect(windowLocation.x, windowLocation.y + windowLocation.height, windowLocation.width, 15f);
        }

        public Rect GetHeaderUnityRect(int buttons)
        {
            var headerHeight = ConsoleStyles.Instance.Styles.Windows.HeaderHeight;

            // Header buttons are treated as squares as wide as the header is tall. With a header
            // height of 20 and 3 buttons, 60 pixels are taken off the header's width.
            var buttonWidthTotal = buttons * headerHeight;
            var windowLocation = GetRectUnity();

            return new Rect(windowLocation.x, windowLocation.y, windowLocation.width - buttonWidthTotal, headerHeight);
        }

        public abstract void PutOnScreen(Rect movedRect, ISizing minWindowWidth, ISizing minWindowHeight);

        public Rect GetFullRequiredRectUnity()
        {
            var windowLocation = GetRectUnity();

            return new Rect(windowLocation.x, windowLocation.y, windowLocation.width, windowLocation.height + 15f);
        }

        public abstract void EnsureSize(ISizing minWidth, ISizing minHeight);
        public abstract void SetByResizerRect(Rect unityResizerRect, ISizing minWidth, ISizing minHeight); // special method for setting by size
        public abstract void MinimiseSize(ISizing width, ISizing height);
        public abstract void AddSize(ISizing horizontal, ISizing vertical);

    }
}
