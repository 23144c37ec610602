/*
 * Builds an icon in memory as an H by V grid of RGB bytes plus a separate alpha grid, then turns
 * it into a Unity texture. The drawing methods (fills, borders, corner arcs, diamonds, lines,
 * splines, decals, boxes, fades) write through the two Set overloads: one overwrites a pixel, the
 * other mixes a colour in by a 0..1 weight. Antialiased shapes measure how far each sample lies
 * from a pixel centre, and DistanceToBlend turns that distance into a weight, tuned by the two
 * public Blend_ fields. The class also derives from a stack of XY points, so FloodFill can push
 * neighbour pixels and let Operate recolour them one at a time.
 */
using SeltaVel.Core.Maths;
using SeltaVel.Core.Recursion;
using SeltaVel.Core.Types;
using UnityEngine;




namespace SeltaVel.Ui.IconMaking
{
    public class IconDesigner : Stack<XY>
    {


        /// <summary>
        /// Indexed [x, y, channel], with channel 0 to 2 holding red, green and blue; y 0 is the
        /// bottom row, as GetTexture2d and Border treat it.
        /// </summary>
        readonly private byte[,,] _colorMatrix;
        /// <summary>
        /// Alpha is kept apart from the colour bytes but indexed the same [x, y]; both arrays start
        /// at zero, so a new icon is fully transparent black.
        /// </summary>
        readonly private byte[,] _alphaMatrix;
        /// <summary>
        /// H is the width (x extent) and V the height (y extent) in pixels.
        /// </summary>
        public readonly int H, V;
        /// <summary>
        /// Degrees-to-radians factor for Curve, which steps its angle in whole degrees.
        /// </summary>
        readonly float d2r = (float)System.Math.PI / 180;


        /// <summary>
        /// Flood-fill state: the colour being painted, set by FloodFill before Run and read by
        /// Operate for every popped point.
        /// </summary>
        private Rgba _floodFillColor;
        /// <summary>
        /// Colour of the seed pixel; only 4-connected pixels exactly equal to it are recoloured.
        /// </summary>
        private Rgba _overrideColor;


        /// <summary>
        /// Both arrays are sized once here, and most drawing calls do no range check of their own,
        /// so coordinates outside 0..h-1 and 0..v-1 throw IndexOutOfRangeException.
        /// </summary>
        public IconDesigner(int h, int v) : base(250, null)
        {
            _colorMatrix = new byte[h, v, 3];
            _alphaMatrix = new byte[h, v];

            H = h;
            V = v;
        }

        /// <summary>
        /// Under unit testing, this hands the designer to onTest and returns null without creating
        /// a Unity texture, so tests can inspect the raw arrays.
        /// </summary>
        public Texture2D Save(System.Action<IconDesigner> onTest = null)
        {
            if (SeltaVel.Core.Constants.Get.IsUnitTesting)
            {
                onTest?.Invoke(this);

                return null;
            }

            return GetTexture2d();
        }

        public Texture2D GetTexture2d()
        {
            // Texture2D takes width then height, which matches the x and y meaning of H and V.
            var tex = new Texture2D(H, V);
            var pixels = new Color32[H * V];

            // Pixels are laid out row by row with x varying fastest, the order SetPixels32
            // expects; e.g. with H = 4, pixel (1, 2) lands at index 2 * 4 + 1 = 9.
            var i = 0;
            for (var v = 0; v < V; v++)
            {
                for (var h = 0; h < H; h++)
                {
                    pixels[i++] = new Color32(_colorMatrix[h, v, 0], _colorMatrix[h, v, 1],
                        _colorMatrix[h, v, 2], _alphaMatrix[h, v]);
                }
            }

            tex.SetPixels32(pixels);
            // Apply(true, true) uploads the pixels, rebuilds mipmaps and makes the texture no
            // longer readable, so its pixels cannot be read back afterwards.
            tex.Apply(true, true);
            return tex;
        }




        #region these are what we want as APIs...




        /// <summary>
        /// Overwrites every pixel, alpha included, so it replaces the old content rather than
        /// blending with it.
        /// </summary>
        public void Fill(Rgba color)
        {
            for (var x = 0; x < H; x++)
            {
                for (var y = 0; y < V; y++)
                {
                    Set(x, y, color);
                }
            }
        }

        public void ClearTheCorner(int rows, Rgba colorOfBorder)
        {
            var transparent = new Rgba(0, 0, 0, 0);

            for (var row = 0; row < rows; row++)
            {
                for (var h = 0; h <= row; h++)
                {
                    // Each row is a diagonal from (H-1-row, 0) up to (H-1, row), which fills a
                    // triangle in the bottom-right corner; e.g. rows 3 and H 10 clear (9,0), then
                    // (8,0) and (9,1), and then draw (7,0), (8,1) and (9,2) in the border colour.
                    Set(H - row + h - 1, h, row == rows - 1 ? colorOfBorder : transparent);
                }
            }
        }




        /// <summary>
        /// Draws a filled diamond as parallel down-right diagonals; e.g. X = Y = 5 and extent 2
        /// give first-pass lines (5,6),(6,5),(7,4) and (4,5),(5,4),(6,3), and then the second pass
        /// adds (5,5),(6,4), which sit between them.
        /// </summary>
        public void Diamond(int X, int Y, int extent, Rgba color)
        {
            var shift = 0;
            for (var e = extent - 1; e >= 0; e--)
            {

                var x = X - shift;
                var y = Y + e;

                for (var h = 0; h <= extent; h++)
                {
                    Set(x + h, y - h, color);
                }
                shift++;
            }

            // On a square grid, adjacent diagonals leave gaps between them; the filler pass
            // therefore runs one fewer line than the first pass, and each of its lines keeps the
            // original extent in pixels.
            extent--;
            for (int e = 0, v = extent - 1; v >= 0; v--)
            {

                var x = X - e;
                var y = Y + v;

                for (var h = 0; h <= extent; h++)
                {
                    Set(x + h, y - h, color);
                }
                e++;
            }
        }




        /// <summary>
        /// Copies the inclusive rectangle from toCopyIn at the same coordinates, alpha included, so
        /// both designers must cover that range.
        /// </summary>
        public void CopyIn(IconDesigner toCopyIn, int xStart, int xFinish, int yStart, int yFinish)
        {
            for (var x = xStart; x <= xFinish; x++)
            {
                for (var y = yStart; y <= yFinish; y++)
                {
                    Set(x, y, toCopyIn.GetColor(x, y));
                }
            }
        }



        /// <summary>
        /// A border around ALL the sides which is curved
        /// </summary>
        /// <param name="inset">dsitance from the edge of the icon</param>
        /// <param name="curveRadius">radius of the curve</param>
        /// <param name="color">color of the bakc ground</param>
        public void CurvedBorder(int inset, int curveRadius, Rgba color)
        {
            // The straight sides stop curveRadius pixels short of each corner; the arcs from
            // Corners, centred inset + curveRadius in from both edges, start and end exactly where
            // the sides stop.
            Border(1, curveRadius, color, inset); //the straight part
            Corners(inset, curveRadius, color);

        }




        /// <summary>
        /// A one-pixel border at the very edge with no corner trimming; the flags leave out single
        /// sides.
        /// </summary>
        public void Border(Rgba color, bool top = true, bool bottom = true, bool left = true, bool right = true)
        {
            Border(1, 0, color, 0, top, bottom, left, right);
        }


        /// <summary>
        /// A straight border around all the sides
        /// </summary>
        /// <param name="width">how many pixels wide.</param>
        /// <param name="trimInCorners">how many pixels each side is kept away from the corners</param>
        /// <param name="color">color</param>
        public void Border(int width, int trimInCorners, Rgba color, int inset = 0,
            bool top = true, bool bottom = true, bool left = true, bool right = true)
        {
            // Width is forced into 1..5, so 0 or a negative value still draws one line and
            // anything above 5 draws five.
            Clamp(ref width, 1, 5);
            // w is the distance from the edge, so each pass draws one ring; e.g. inset 2 and width
            // 3 give rings 2, 3 and 4 pixels in.
            for (var w = inset; w < width + inset; w++)
            {
                // The runs are trimmed equally at both ends, from trimInCorners + inset up to the
                // mirror index counted from H-1, and the same holds for the vertical runs below.
                for (var h = trimInCorners + inset; h < H - trimInCorners - inset; h++)
                {
                    if (bottom)
                        Set(h, w, color);
                    if (top)
                        Set(h, V - w - 1, color);
                }


                for (var v = trimInCorners + inset; v < V - trimInCorners - inset; v++)
                {
                    if (left)
                        Set(w, v, color);
                    if (right)
                        Set(H - w - 1, v, color);
                }
            }
        }



        public void Corners(int inset, int radius, Rgba color,
            bool topLeft = true, bool topRight = true, bool bottomLeft = true, bool bottomRight = true)
        {

            var x = inset + radius; //x(h) of centre
            var y = inset + radius; //y(v) of centre

            // Curve puts sin on x and cos on y, so angles run clockwise from straight up; 180..270
            // sweeps from the bottom of the circle to its left side.
            if (bottomLeft)
                Curve(180, 270, x, y, color, radius);

            // The far centres subtract 1 because the last index is V-1 (or H-1), which mirrors
            // inset + radius from the near edge.
            y = V - inset - radius - 1;
            if (topLeft)
                Curve(270, 360, x, y, color, radius);

            x = H - inset - radius - 1;
            if (topRight)
                Curve(0, 90, x, y, color, radius);

            y = inset + radius;
            if (bottomRight)
                Curve(90, 180, x, y, color, radius);
        }




        public void EmbedDecal(Decal decalObj, int xStart, int yStart, int width, int height, Rgba color)
        {
            // The decal's values at this size serve as per-pixel weights; Set clamps them to 0..1.
            var blends = decalObj.GetAtResolution(width, height);
            var xx = 0;
            var yy = 0;
            for (var x = xStart; x < xStart + width; x++)
            {
                // yy restarts for each column because the grid is walked column by column while xx
                // tracks the column.
                yy = 0;
                for (var y = yStart; y < yStart + height; y++)
                {
                    Set(x, y, color, blends[xx, yy++]);
                }
                xx++;
            }

        }

        #endregion





        /// <summary>
        /// x(h) and y(v) are the centre of the circle
        /// </summary>
        /// <param name="xOrigin"></param>
        /// <param name="yOrigin"></param>
        /// <param name="color"></param>
        /// <param name="radius"></param>
        void Curve(int startAngle, int endAngle, int xOrigin, int yOrigin, Rgba color, float radius)
        {
            // One sample per whole degree, with endAngle itself excluded, so samples land about
            // radius * π / 180 pixels apart; e.g. a radius of 10 gives about 0.17.
            for (var angle = startAngle; angle < endAngle; angle++)
            {

                var x = radius * (float)System.Math.Sin(d2r * angle);
                var y = radius * (float)System.Math.Cos(d2r * angle);


                var xx = xOrigin + x;
                var yy = yOrigin + y;

                float distance;
                // The sample snaps to its nearest pixel, and distance records how far off it was,
                // about 0.71 at most; samples near a pixel centre then paint strongly and
                // off-centre ones weakly.
                RoundAndGetError(ref xx, ref yy, out distance);


                DistanceToBlend(ref distance);


                // The casts are exact because xx and yy already hold whole numbers.
                Set((int)xx, (int)yy, color, distance);
            }
        }




        /// <summary>
        /// Overwrites the whole row; y 0 is the bottom row.
        /// </summary>
        public void Row(int yFromBottom, Rgba color)
        {
            for (var h = 0; h < H; h++)
            {
                Set(h, yFromBottom, color);
            }
        }




        public void Line(int x1, int y1, int x2, int y2, Rgba color)
        {
            var length = (float)System.Math.Sqrt(System.Math.Pow(x2 - x1, 2) + System.Math.Pow(y2 - y1, 2));
            // Two samples per pixel of length; e.g. (0,0) to (3,4) has length 5 and 10 steps of
            // (0.3, 0.4), and the last sample (2.7, 3.6) rounds to (3,4). Identical endpoints give
            // zero iterations, so nothing is drawn.
            var iterations = (int)(2 * length);

            var xInc = (x2 - x1) / (float)iterations;
            var yInc = (y2 - y1) / (float)iterations;

            var xx = (float)x1;
            var yy = (float)y1;

            for (var i = 0; i < iterations; i++)
            {
                var pixelX = xx;
                var pixelY = yy;

                float distance;
                RoundAndGetError(ref pixelX, ref pixelY, out distance);

                DistanceToBlend(ref distance);

                // Consecutive samples can round to the same pixel, and each one blends again,
                // which deepens the colour there.
                Set((int)pixelX, (int)pixelY, color, distance);
                xx += xInc;
                yy += yInc;
            }

        }




        /// <summary>
        /// Draws a spline with the points given with a set number of pointds per spline segment, so if you gave
        /// four points, there would be iterations * 3! Points (so 2 * 3, for example)
        /// </summary>
        /// <param name="points">points</param>
        /// <param name="pointsPerSegment">resolution</param>
        /// <param name="color">color</param>
        /// <param name="simple">don't fill else</param>
        public void Spline(Vector2[] points, int pointsPerSegment, Rgba color, bool simple)
        {

            // Curve coordinates are read as fractions of the icon size, so points are expected in
            // 0..1; e.g. x 0.5 on a 32-wide icon becomes column 16.
            var splinePoints = SplineCurve2d.Make(points, pointsPerSegment);
            for (var i = 0; i < splinePoints.Length; i++)
            {
                var x = (int)(splinePoints[i].x * H);
                var y = (int)(splinePoints[i].y * V);


                // Simple mode sets only the truncated pixel at full strength and skips samples off
                // the grid.
                if (simple)
                {
                    if (x >= 0 && y >= 0 && x < H && y < V)
                        Set(x, y, color);
                }
                else
                {
                    // Otherwise the 3×3 block around the truncated pixel is blended, each pixel
                    // weighted by its distance from the exact sample point.
                    for (var xx = x - 1; xx <= x + 1; xx++)
                    {
                        for (var yy = y - 1; yy <= y + 1; yy++)
                        {
                            if (xx >= 0 && yy >= 0 && xx < H && yy < V)
                            {
                                float distance;

                                GetError(splinePoints[i].x * H, splinePoints[i].y * V, xx, yy, out distance);

                                // With multiplier and power both 1, a pixel 1 or more away gets
                                // weight 0 and stays unchanged, while one 0.5 away gets 0.5.
                                DistanceToBlend(ref distance);

                                Set(xx, yy, color, distance);
                            }
                        }
                    }
                }
            }
        }




        public void FloodFill(Rgba fillColor)
        {
            // Seeds at the centre, e.g. (16, 16) on a 32 by 32 icon, so the centre must lie inside
            // the region to fill.
            FloodFill(H / 2, V / 2, fillColor);
        }




        public void FloodFill(int x, int y, Rgba fillColor)
        {
            _floodFillColor = fillColor;
            _overrideColor = GetColor(x, y);
            // When the fill colour equals the seed colour, filled pixels would still match
            // _overrideColor and be pushed again without end, so nothing is done.
            if (_floodFillColor != _overrideColor)
                Run(new XY(x, y));
        }




        public override void Operate(XY element)
        {
            Set(element.X, element.Y, _floodFillColor);

            var pixelsToCheck = new[]
            {
                new XY(element.X - 1, element.Y),
                new XY(element.X + 1, element.Y),
                new XY(element.X, element.Y - 1),
                new XY(element.X, element.Y + 1),
            };




            for (var i = 0; i < 4; i++)
            {
                // CompareColor gives false for points off the grid, so the fill stops at the edges
                // without index errors.
                if (CompareColor(pixelsToCheck[i].X, pixelsToCheck[i].Y, _overrideColor))
                {
                    AddToStack(pixelsToCheck[i]);
                    // Each neighbour is recoloured as soon as it is pushed; it then no longer
                    // matches _overrideColor and cannot be pushed twice.
                    Set(pixelsToCheck[i].X, pixelsToCheck[i].Y, _floodFillColor);
                }
            }
        }


        public Rgba GetColor(int x, int y)
        {
            return new Rgba(_colorMatrix[x, y, 0], _colorMatrix[x, y, 1], _colorMatrix[x, y, 2], _alphaMatrix[x, y]);
        }




        bool CompareColor(int x, int y, Rgba c1)
        {
            if (x < 0 || y < 0 || x >= H || y >= V)
                return false;

            
            return c1 == GetColor(x, y);
        }




        /// <summary>
        /// Returns the live array, not a copy, so writes by the caller change the icon.
        /// </summary>
        public byte[,,] GetColor()
        {
            return _colorMatrix;
        }



        public byte[,] GetAlpha()
        {
            return _alphaMatrix;
        }




        public void Set(int x, int y, Rgba color)
        {
            _colorMatrix[x, y, 0] = color.R;
            _colorMatrix[x, y, 1] = color.G;
            _colorMatrix[x, y, 2] = color.B;

            _alphaMatrix[x, y] = color.A;
        }




        /// <summary>
        /// Scales the stored alpha, truncating, and leaves the colour bytes alone; e.g. 200 with
        /// amount 0.5 becomes 100.
        /// </summary>
        public void FadeAlpha(int x, int y, float amount)
        {
            Clamp(ref amount, 0, 1);
            _alphaMatrix[x, y] = (byte)(_alphaMatrix[x, y] * amount);
        }




        /// <summary>
        /// Linear mix per channel, alpha included: new = blend * color + (1 - blend) * old,
        /// truncated to a byte; e.g. blend 0.25 of red 100 over red 200 gives 25 + 150 = 175.
        /// </summary>
        void Set(int x, int y, Rgba color, float blend)
        {
            Clamp(ref blend, 0, 1);
            var diff = 1 - blend;

            _colorMatrix[x, y, 0] = (byte)(blend * color.R + diff * _colorMatrix[x, y, 0]);
            _colorMatrix[x, y, 1] = (byte)(blend * color.G + diff * _colorMatrix[x, y, 1]);
            _colorMatrix[x, y, 2] = (byte)(blend * color.B + diff * _colorMatrix[x, y, 2]);

            _alphaMatrix[x, y] = (byte)(blend * color.A + diff * _alphaMatrix[x, y]);
        }




        /// <summary>
        /// Scales a sample's distance before DistanceToBlend turns it into a weight; larger values
        /// make antialiased edges fade faster.
        /// </summary>
        public float Blend_DistanceMultiplier = 1f;
        /// <summary>
        /// Exponent on the scaled distance; 1 keeps a linear falloff.
        /// </summary>
        public float Blend_DistancePower = 1f;




        #region UTILITIES




        static void Clamp(ref int i, int min, int max)
        {
            if (i > max)
                i = max;
            else if (i < min)
                i = min;
        }




        static void Clamp(ref float f, float min, float max)
        {
            if (f > max)
                f = max;
            else if (f < min)
                f = min;
        }
        


        /// <summary>
        /// Gives the weight 1 - (d * m)^p in place; e.g. d 0.3 with m 2 and p 2 gives 1 - 0.36 =
        /// 0.64. Negative results are clamped to 0 by the blend Set, which leaves the pixel as it
        /// was.
        /// </summary>
        void DistanceToBlend(ref float distance)
        {
            if (Blend_DistancePower != 1)
                distance = 1 - (float)System.Math.Pow(distance * Blend_DistanceMultiplier, Blend_DistancePower);

            else
                distance = 1 - (distance * Blend_DistanceMultiplier);
        }




        /// <summary>
        /// Round point, which will reduce accuracy, and get error
        /// </summary>
        /// <param name="distance"></param>
        static void RoundAndGetError(ref float x, ref float y, out float distance)
        {
            // Math.Round rounds exact halves to the even integer, e.g. 2.5 to 2 and 3.5 to 4.
            var xx = (float)System.Math.Round(x);
            var yy = (float)System.Math.Round(y);
            distance = (float)System.Math.Sqrt(System.Math.Pow(x - xx, 2) + System.Math.Pow(y - yy, 2));
            x = xx;
            y = yy;
        }


        /// <summary>
        /// Get the distance between a point and a pixel
        /// </summary>
        /// <param name="distance"></param>
        static void GetError(float x, float y, int xx, int yy, out float distance)
        {
            // The same Euclidean measure, taken against a given pixel, with the point left
            // unrounded.
            distance = (float)System.Math.Sqrt(System.Math.Pow(x - xx, 2) + System.Math.Pow(y - yy, 2));
        }




        public void SetBlendProperties(float multiplier, float power)
        {
            // Both values persist for all later antialiased drawing on this designer.
            Blend_DistanceMultiplier = multiplier;
            Blend_DistancePower = power;
        }




        #endregion



        /// <summary>
        /// The bounds are half-open, unlike CopyIn's inclusive ones; e.g. (0, 0, 4, 2) fills 8
        /// pixels.
        /// </summary>
        public void Box(int x0, int y0, int x1, int y1, Rgba color)
        {
            for (var ii = x0; ii < x1; ii++)
            {
                for (var jj = y0; jj < y1; jj++)
                {
                    Set(ii, jj, color);
                }
            }
        }




        public void VerticalLine(int col, Rgba color)
        {
            for (var y = 0; y < V; y++)
            {
                Set(col, y, color);
            }
        }




        public void FadeRight(int columnStart)
        {
            // E.g. H 10 and columnStart 6 give inc 0.25, so columns 6 to 9 get alpha factors
            // 0.5625, 0.25, 0.0625 and 0.
            var columns = H - columnStart;

            var inc = 1 / (float)columns;
            var alpha = 1f;

            for (var i = columnStart; i < H; i++)
            {
                alpha -= inc;
                var combinedEffect = alpha * alpha;
                for (var v = 0; v < V; v++)
                {
                    // For alpha in 0..1 the square is never larger, so the factor is alpha
                    // squared; a tiny negative alpha from float drift is clamped to 0 by
                    // FadeAlpha.
                    FadeAlpha(i, v, System.Math.Min(combinedEffect, alpha));
                }
            }
        }
    }
}
