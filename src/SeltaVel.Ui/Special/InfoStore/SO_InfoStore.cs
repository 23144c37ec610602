/*
 * Holds the info-store text styles and the crit background style. Once loaded, it sets both text
 * styles to the console font size and follows later UI settings changes.
 */
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Special.InfoStore;

public class SO_InfoStore : ScriptableObject, IScriptableObject
{
	public GUIStyle TextShadow = new GUIStyle();

	public GUIStyle Text = new GUIStyle();

	public GUIStyle CriticalBackground = new GUIStyle();

	public void OnLoaded()
	{
		ChangeFontSize(ConsoleStyles.Instance.FontSize);
		GameEvents.UiSettingsRedefined.RegWithEvent(delegate(UiSettings s)
		{
			ChangeFontSize(s.FontSize);
		});
	}

	private void ChangeFontSize(int fontSize)
	{
		TextShadow.fontSize = fontSize;
		Text.fontSize = fontSize;
	}
}
