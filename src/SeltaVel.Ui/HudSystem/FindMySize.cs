/*
 * Two helpers measure GUI text with a style. SizeRequiredFinder reports the width a fixed content
 * needs, scaled by XFactor. FontSizeFinder changes a style's font size by one step per call until
 * the text fills a box. It changes the style in place, so each FindSize must be followed by Undo
 * once drawing is done.
 */
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public class SizeRequiredFinder
    {
        private readonly GUIStyle _style;
        private readonly GUIContent _content;

        private int _fontSizeCache = -1;
        private float _sizeCacheX = -1;
        private float _sizeCacheY = -1;

        public float XFactor = 1;

        public SizeRequiredFinder(GUIStyle style, GUIContent content)
        {
            _style = style;
            _content = content;
        }
        
        public float FindSize()
        {
            if (_fontSizeCache != _style.fontSize)
            {
                var fullSize = _style.CalcSize(_content);
                _sizeCacheX = fullSize.x;
                _sizeCacheY = fullSize.y;
            }

            // Only the width is scaled: a measured width of 80 with XFactor 0.5 returns 40.
            return _sizeCacheX*XFactor;
        }

        public void FindSizes(out float x, out float y)
        {
            if (_fontSizeCache != _style.fontSize)
            {
                var fullSize = _style.CalcSize(_content);
                _sizeCacheX = fullSize.x;
                _sizeCacheY = fullSize.y;
            }

            x = _sizeCacheX*XFactor;
            // Height is returned unscaled, because XFactor applies to x only.
            y = _sizeCacheY;
        }
    }

    public class FontSizeFinder
    {
        private readonly GUIStyle _style;
        private int _fontSizeSolution;
        private int _undoFont;

        private string _stringCache = "";
        private float _widthCache = 0;
        private float _heightCache = 0;


        public FontSizeFinder(GUIStyle style)
        {
            _style = style;
            _fontSizeSolution = _style.fontSize;
        }

        /// <summary>
        /// Applies the current solution to the style and measures once, and the caller then draws
        /// with that font size. Take a 100 by 20 box. A measure of 110 by 18 is too wide, so the
        /// size drops by one. A measure of 70 by 15 is under both 80 and 16, so the size grows by
        /// one. Anything in between is kept and remembered.
        /// </summary>
        public void FindSize(GUIContent content, float width, float height)
        {
            // When the text and box match the last settled call, the solution is reapplied without
            // measuring.
            if (_stringCache == content.text && width == _widthCache && height == _heightCache)
            {
                _undoFont = _style.fontSize;
                _style.fontSize = _fontSizeSolution;
                return;
            }

            _undoFont = _style.fontSize;
            _style.fontSize = _fontSizeSolution;

            var size = _style.CalcSize(content);

            if (size.x > width || size.y > height)
            {
                _fontSizeSolution--;
                _style.fontSize = _fontSizeSolution;
                Uncache();

            }
            else if (size.x < width*0.8f && size.y < height*0.8f)
            {
                _fontSizeSolution++;
                _style.fontSize = _fontSizeSolution;
                Uncache();
            }
            else
            {
                _stringCache = content.text;
                _widthCache = width;
                _heightCache = height;
            }

            return;
        }

        private void Uncache()
        {
            _stringCache = "";
            _widthCache = 0;
            _heightCache = 0;
        }

        public void Undo()
        {
            _style.fontSize = _undoFont;
        }
    }
}
