/*
 * Keeps the font size of every public GUIStyle field on a ScriptableObject in step with the UI
 * settings. OnLoaded applies the current ConsoleStyles size once, then registers for
 * UiSettingsRedefined so later changes are pushed through the same reflection-based setter.
 */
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
            // The current size is applied before subscribing, so the styles are correct even if no
            // settings event ever fires.
            ChangeFontSize(ConsoleStyles.Instance.FontSize);
            GameEvents.UiSettingsRedefined.RegWithEvent(delegate (UiSettings s)
            {
                ChangeFontSize(s.FontSize);
            });
        }

        private void ChangeFontSize(int fontSize)
        {
            // GetType() returns the runtime type, so public GUIStyle fields declared on subclasses
            // are found too; GetFields() with no flags returns only public fields.
            FieldInfo[] fields = GetType().GetFields();
            foreach (FieldInfo field in fields)
            {
                // The comparison is exact type equality, so fields declared as a type derived from
                // GUIStyle are skipped. A matching field left null would throw when its font size
                // is set.
                if (field.FieldType == typeof(GUIStyle))
                {
                    ((GUIStyle)field.GetValue(this)).fontSize = fontSize;
                }
            }
        }
    }
}
