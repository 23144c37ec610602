/*
 * Switches GUI.matrix between a fixed 1280 by 800 virtual canvas and real screen pixels. The
 * helpers convert single values between the two spaces without touching the matrix.
 */
using UnityEngine;

namespace SeltaVel.Ui.Displayer
{
    public static class UiMatrix
    {
        /// <summary>
        /// Only one previous matrix is kept, so two Scale or Unscale calls in a row overwrite the
        /// earlier one, and RevertChange goes back a single step.
        /// </summary>
        private static Matrix4x4 _last         = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);


        public static void Scale()
        {
            _last = GUI.matrix;
            // The scale factors are the screen size over 1280 by 800; on a 2560 by 1600 screen
            // both factors are 2.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1.0f * Screen.width / 1280, 1.0f * Screen.height / 800, 1));
        }

        public static void Unscale()
        {
            _last = GUI.matrix;
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
        }

        public static void   RevertChange()
        {
            GUI.matrix = _last;
        }

        public static Vector2 ScaleThis(Vector2 v)
        {
            // Screen to virtual conversion; on a 2560 by 1600 screen, (640, 400) becomes (320,
            // 200).
            return new Vector2(v.x / Screen.width * 1280, v.y / Screen.height * 800);
        }

        public static float   ScaleThisVertical(float f)
        {
            return f / Screen.height * 800;
        }

        public static float   ScaleThisHorizontal(float f)
        {
            return f / Screen.width * 1280;
        }

        public static float   UnscaleThisVertical(float f)
        {
            return f * Screen.height / 800;
        }

        public static float   UnscaleThisHorizontal(float f)
        {
            return f * Screen.width / 1280;
        }
    }
}
