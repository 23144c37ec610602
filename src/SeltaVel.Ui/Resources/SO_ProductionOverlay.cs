/*
 * Holds the style for production notes, whose font size tracks the console font size.
 */
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_ProductionOverlay : ScriptableObject, IScriptableObject
    {
        public GUIStyle STYLE_ProductionNote = new GUIStyle();

        public void OnLoaded()
        {
            // Applies the current font size immediately, then re-applies it on every UI settings
            // event.
            ChangeFontSize(ConsoleStyles.Instance.FontSize);
            GameEvents.UiSettingsRedefined.RegWithEvent((s) => ChangeFontSize(s.FontSize));
        }

        private void ChangeFontSize(int fontSize)
        {
            STYLE_ProductionNote.fontSize = fontSize;
        }
    }
}
