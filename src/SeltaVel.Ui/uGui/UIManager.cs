using UnityEngine;

namespace SeltaVel.Ui.uGui
{
	/// <summary>The colours of the game's uGUI screens, which the UIManager components apply to their images and texts.</summary>
	public class UIManager : ScriptableObject
	{
		public Color primaryColor = Color.white;
		public Color secondaryColor = Color.cyan;
		public Color primaryReversed = Color.black;
		public Color negativeColor = Color.red;
		public Color backgroundColor = new Color(0.09f, 0.13f, 0.19f, 0.92f);
		/// <summary>
		/// When false, components colour themselves once in Awake and ignore later changes to the
		/// theme.
		/// </summary>
		public bool enableDynamicUpdate = true;
		public Font UiFont;
	}
}
