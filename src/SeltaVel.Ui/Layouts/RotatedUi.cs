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
            Vector2 vector = this._cameraTransformer.GameToScreen(position, out bool flag, true);
            if (flag)
            {
                Rect position2 = new Rect(vector.x, vector.y, 200f, 30f);
                float num = vector.x - (float)(Screen.width / 2);
                float num2 = vector.y - (float)(Screen.height / 2);
                float num3 = -(Mathf.Atan2(num, num2) * Mathf.Rad2Deg) + 90f + extraAngle;
                Vector2 pivot = new Vector2(vector.x, vector.y);
                Vector2 vector2 = style.CalcSize(new GUIContent(text));
                if (num3 < -90f || num3 > 90f)
                {
                    num3 -= 180f;
                    position2 = new Rect(vector.x - vector2.x, vector.y, vector2.x, 30f);
                    style.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    style.alignment = TextAnchor.MiddleLeft;
                    position2.width = vector2.x;
                }
                GUIUtility.RotateAroundPivot(num3, pivot);
                GUI.Label(position2, new GUIContent(text), style);
                GUIUtility.RotateAroundPivot(-num3, pivot);
                style.alignment = alignment;
            }
        }

        public void MouseRotatedTextOnPosition(Vector3 position, string text, GUIStyle style, float extraRotation = 0f)
        {
            TextAnchor alignment = style.alignment;
            Vector2 vector = this._cameraTransformer.GameToScreen(position, out bool flag, true);
            if (flag)
            {
                Rect position2 = new Rect(vector.x, vector.y, 200f, 30f);
                Vector3 mousePosition = Input.mousePosition;
                float num = vector.x - mousePosition.x;
                float num2 = vector.y - ((float)Screen.height - mousePosition.y);
                float num3 = -(Mathf.Atan2(num, num2) * Mathf.Rad2Deg) + 90f + extraRotation;
                Vector2 pivot = new Vector2(vector.x, vector.y);
                Vector2 vector2 = style.CalcSize(new GUIContent(text));
                if (num3 < -90f || num3 > 90f)
                {
                    num3 -= 180f;
                    position2 = new Rect(vector.x - vector2.x, vector.y, vector2.x, 30f);
                    style.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    style.alignment = TextAnchor.MiddleLeft;
                    position2.width = vector2.x;
                }
                GUIUtility.RotateAroundPivot(num3, pivot);
                GUI.Label(position2, new GUIContent(text), style);
                GUIUtility.RotateAroundPivot(-num3, pivot);
                style.alignment = alignment;
            }
        }

        public Rect RectChange(Rect R)
        {
            R.x = R.x * (float)Screen.width / 1280f;
            R.y = R.y * (float)Screen.height / 800f;
            R.width = R.width * (float)Screen.width / 1280f;
            R.height = R.height * (float)Screen.height / 800f;
            return R;
        }

        public bool RotateGuiElement(Rect R, float angle, Func<bool> fnGuiElement)
        {
            Matrix4x4 matrix = GUI.matrix;
            UiMatrix.Unscale();
            Vector2 pivot = new Vector2(R.x + R.width / 2f, R.y + R.height / 2f);
            GUIUtility.RotateAroundPivot(angle, pivot);
            bool flag = fnGuiElement();
            if (flag)
            {
                Event current = Event.current;
                if (current.button == 1)
                {
                    flag = false;
                }
            }
            GUI.matrix = matrix;
            return flag;
        }

        private readonly Matrix4x4 _previousGuiMatrix;

        private readonly ICamTrans _cameraTransformer;
    }
}
