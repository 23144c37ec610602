/*
 * Holds the styles and sizes for the interaction button and its empty and full bar. Its three
 * styles follow the console font size.
 */
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_ButtonBar : ScriptableObject, IScriptableObject {
		
		public GUIStyle STYLE_InteractionButton = new GUIStyle();
		public GUIStyle STYLE_BarEmpty          = new GUIStyle();
		public GUIStyle STYLE_BarFull           = new GUIStyle();
		
		public float InteractionBarLength       = 100f;
		public float InteractionButtonSize      = 30f;


        public void OnLoaded()
        {
            // Applies the current size at once, then follows later UI setting changes. Each call
            // to OnLoaded registers another handler.
            ChangeFontSize(ConsoleStyles.Instance.FontSize);
            GameEvents.UiSettingsRedefined.RegWithEvent((s) => ChangeFontSize(s.FontSize));
        }

        private void ChangeFontSize(int fontSize)
        {
            STYLE_InteractionButton.fontSize = fontSize;
            STYLE_BarEmpty.fontSize          = fontSize;
            STYLE_BarFull.fontSize           = fontSize;
        }
    }
}
