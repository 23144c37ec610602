/*
 * Resamples a fixed 2D grid of values to any requested size so it can be laid over icons of
 * different resolutions. GetAtResolution maps each target cell back to a source position by the
 * ratio of the two sizes. It reads that position through one of two private indexers: a plain
 * integer lookup or a bilinear blend of the four surrounding source cells.
 */
using UnityEngine;

namespace SeltaVel.Ui.IconMaking
{
    /// <summary>
    /// A 2-dimensional array of floats (1 - 0) that we can use to decorate an icon with. Ie. things like improved armour in the top right on the corner of an icon
    /// </summary>
    public class Decal
    {
        /// <summary>
        /// Width and height of the source grid, taken in the constructor from dimensions 0 and 1 of
        /// the array.
        /// </summary>
        private readonly int H, V;
        private readonly float[,] _decal;

        public bool ForceInterpolate = false;

        public Decal(float[,] decal)
        {
            _decal = decal;
            H = decal.GetLength(0);
            V = decal.GetLength(1);
        }

        //If we can, we'll just quickly return the decal. Otherwise we'll have to rustle up a new decal array of the right dimmensions
        public float[,] GetAtResolution(int h, int v)
        {
            // A matching size returns the stored array itself, not a copy, so writes by the caller
            // change this decal.
            if (H == h && V == v) return _decal;

            // Blending is used when either target side is more than a quarter of the source side.
            // For a 64x64 source, a 32x32 target blends (128 > 64), while an 8x8 target samples
            // the nearest cell (32 < 64).
            var interpolate = h * 4 > H || v * 4 > V || ForceInterpolate;

            var rtn = new float[h, v];

            var scaleH = (float) H / h;
            var scaleV = (float) V / v;


            for (var x = 0; x < h; x++)
            {
                for (var y = 0; y < v; y++)
                {
                    // With H 64 and h 16, scaleH is 4, so target x 3 reads source position 12.
                    var sX = x * scaleH;
                    var sY = y * scaleV;

                    if (interpolate)
                    {
                        rtn[x, y] = this[sX, sY];
                    }
                    else
                    {
                        rtn[x, y] = this[(int) sX, (int) sY];
                    }
                }
            }

            return rtn;
        }

        //Raw index
        private float this[int x, int y] => _decal[x, y];

        //Interpolated
        private float this[float x, float y]
        {
            get
            {
                x = System.Math.Min(x, H - 1);
                y = System.Math.Min(y, V - 1);
                var X = (int) System.Math.Floor(x);
                var x1 = (int) System.Math.Ceiling(x);
                var Y = (int) System.Math.Floor(y);
                var y1 = (int) System.Math.Ceiling(y);

                X = System.Math.Max(0, System.Math.Min(X, H - 1));
                x1 = System.Math.Max(0, System.Math.Min(x1, H - 1));
                Y = System.Math.Max(0, System.Math.Min(Y, V - 1));
                y1 = System.Math.Max(0, System.Math.Min(y1, V - 1));

                if (X == x1 && Y == y1)
                {
                    return this[X, Y];
                }

                // When a coordinate lands exactly on a cell, the pair is widened to a neighbour so
                // the weights below span one cell. At the far edge the lower index moves down
                // instead: x = H-1 gives X = H-2 and x1 = H-1, with all the weight on x1.
                if (X == x1)
                {
                    if (x1 < H - 1)
                    {
                        x1++;
                    }
                    else if (X > 0)
                    {
                        X--;
                    }
                }

                if (Y == y1)
                {
                    if (y1 < V - 1)
                    {
                        y1++;
                    }
                    else if (Y > 0)
                    {
                        Y--;
                    }
                }

                var x0 = (float) X;
                var xM = x0 + 1;
                var y0 = (float) Y;
                var yM = y0 + 1;

                var diffX0 = System.Math.Max(x - x0, 0);
                var diffXM = System.Math.Max(xM - x, 0);
                var diffY0 = System.Math.Max(y - y0, 0);
                var diffYM = System.Math.Max(yM - y, 0);

                // These are bilinear weights. For x 1.25, column 1 gets 0.75 and column 2 gets
                // 0.25, and y is weighted the same way.
                return _decal[X, Y] * diffXM * diffYM +
                       _decal[x1, Y] * diffX0 * diffYM +
                       _decal[X, y1] * diffXM * diffY0 +
                       _decal[x1, y1] * diffX0 * diffY0;
            }
        }
    }
}
