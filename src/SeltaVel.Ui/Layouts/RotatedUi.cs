/*
 * A using-scope struct for drawing text rotated around world points. The constructor saves
 * GUI.matrix and unscales the UI matrix, and Dispose restores the saved matrix, so drawing calls
 * belong between the two. Labels are projected to the screen through the camera transformer and
 * turned to point away from screen centre or from the mouse. They are flipped when they would
 * otherwise read upside down. Styles are borrowed, and their alignment is put back after each
 * label.
 */
using System;
using SeltaVel.Core.Cameras;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public struct RotatedUi : IDisposable
    {
        public RotatedUi(ICamTrans camTransformer)
        {
            this._previousGuiMatrix = GUI.matrix;
            this._cameraTransformer = camTransformer;
            // This runs after the matrix is saved, so Dispose restores the matrix as it was before
            // unscaling.
            UiMatrix.Unscale();
        }

        public void Dispose()
        {
            GUI.matrix = this._previousGuiMatrix;
        }

        public void RotatedTextOnPosition(Vector3 position, string text, float extraAngle = 0f)
        {
            this.RotatedTextOnPosition(position, text, R_Ui.SO_RotatedUi.Get().STYLE_Warning, extraAngle);
        }

        public void RotatedTextOnPosition(Vector3 position, string text, GUIStyle style, float extraAngle = 0f)
        {
            TextAnchor alignment = style.alignment;
            // Points that are not visible are skipped.
            Vector2 screenPosition = this._cameraTransformer.GameToScreen(position, out bool visible, true);
            if (visible)
            {
                Rect labelRect = new Rect(screenPosition.x, screenPosition.y, 200f, 30f);
                float dx = screenPosition.x - (float)(Screen.width / 2);
                float dy = screenPosition.y - (float)(Screen.height / 2);
                // Direction from screen centre to the point, plus 90 and extraAngle. A point
                // straight right of centre has dy 0, so Atan2 gives 90, the result is 0, and the
                // text runs horizontally outward.
                float textAngle = -(Mathf.Atan2(dx, dy) * Mathf.Rad2Deg) + 90f + extraAngle;
                Vector2 pivot = new Vector2(screenPosition.x, screenPosition.y);
                Vector2 textSize = style.CalcSize(new GUIContent(text));
                // Past ±90 degrees the text would read upside down. So it is turned 180 degrees
                // and right-aligned to end at the point, and it still reads outward.
                if (textAngle < -90f || textAngle > 90f)
                {
                    textAngle -= 180f;
                    labelRect = new Rect(screenPosition.x - textSize.x, screenPosition.y, textSize.x, 30f);
                    style.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    style.alignment = TextAnchor.MiddleLeft;
                    labelRect.width = textSize.x;
                }
                GUIUtility.RotateAroundPivot(textAngle, pivot);
                GUI.Label(labelRect, new GUIContent(text), style);
                // Rotating back by the same angle undoes the change made to GUI.matrix.
                GUIUtility.RotateAroundPivot(-textAngle, pivot);
                style.alignment = alignment;
            }
        }

        public void MouseRotatedTextOnPosition(Vector3 position, string text, GUIStyle style, float extraRotation = 0f)
        {
            TextAnchor alignment = style.alignment;
            Vector2 screenPosition = this._cameraTransformer.GameToScreen(position, out bool visible, true);
            if (visible)
            {
                Rect labelRect = new Rect(screenPosition.x, screenPosition.y, 200f, 30f);
                Vector3 mousePosition = Input.mousePosition;
                float dx = screenPosition.x - mousePosition.x;
                // The mouse y is flipped into GUI coordinates, where y grows downward, before the
                // direction is taken.
                float dy = screenPosition.y - (Screen.height - mousePosition.y);
                float textAngle = -(Mathf.Atan2(dx, dy) * Mathf.Rad2Deg) + 90f + extraRotation;
                Vector2 pivot = new Vector2(screenPosition.x, screenPosition.y);
                Vector2 textSize = style.CalcSize(new GUIContent(text));
                if (textAngle < -90f || textAngle > 90f)
                {
                    textAngle -= 180f;
                    labelRect = new Rect(screenPosition.x - textSize.x, screenPosition.y, textSize.x, 30f);
                    style.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    style.alignment = TextAnchor.MiddleLeft;
                    labelRect.width = textSize.x;
                }
                GUIUtility.RotateAroundPivot(textAngle, pivot);
                GUI.Label(labelRect, new GUIContent(text), style);
                GUIUtility.RotateAroundPivot(-textAngle, pivot);
                style.alignment = alignment;
            }
        }

        /// <summary>
        /// Scales a rect from a 1280 by 800 reference to the current screen; x 640 on a 1920-wide
        /// screen becomes 960.
        /// </summary>
        public Rect RectChange(Rect rect)
        {
            rect.x = rect.x * Screen.width / 1280f;
            rect.y = rect.y * Screen.height / 800f;
            rect.width = rect.width * Screen.width / 1280f;
            rect.height = rect.height * Screen.height / 800f;
            return rect;
        }

        /// <summary>
        /// Runs a GUI call rotated about the rect's centre and returns its result, except that a
        /// click with mouse button 1 is reported as false. It saves and restores the matrix itself,
        /// separately from the scope's saved matrix.
        /// </summary>
        public bool RotateGuiElement(Rect rect, float angle, Func<bool> fnGuiElement)
        {
            Matrix4x4 previousMatrix = GUI.matrix;
            UiMatrix.Unscale();
            Vector2 pivot = new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
            GUIUtility.RotateAroundPivot(angle, pivot);
            bool clicked = fnGuiElement();
            if (clicked)
            {
                if (Event.current.button == 1)
                {
                    clicked = false;
                }
            }
            GUI.matrix = previousMatrix;
            return clicked;
        }

        private readonly Matrix4x4 _previousGuiMatrix;

        private readonly ICamTrans _cameraTransformer;
    }
}
