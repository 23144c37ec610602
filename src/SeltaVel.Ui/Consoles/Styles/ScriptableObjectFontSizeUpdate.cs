namespace SeltaVel.Ui.Consoles.Styles
{
    using SeltaVel.Core.ResourceAccess;
    using SeltaVel.Core.Timing;
    using System.Reflection;
    using UnityEngine;

    public class ScriptableObjectFontSizeUpdate : ScriptableObject, IScriptableObject
    {
        public void OnLoaded()
        {
            ChangeFontSize(ConsoleStyles.Instance.FontSize);
            GameEvents.UiSettingsRedefined.RegWithEvent(delegate (UiSettings s)
            {
                ChangeFontSize(s.FontSize);
            });
        }

        private void ChangeFontSize(int fontSize)
        {
            FieldInfo[] properties = GetType().GetFields();
            foreach (FieldInfo property in properties)
            {
                if (property.FieldType == typeof(GUIStyle))
                {
                    ((GUIStyle)property.GetValue(this)).fontSize = fontSize;
                }
            }
        }
    }
}
