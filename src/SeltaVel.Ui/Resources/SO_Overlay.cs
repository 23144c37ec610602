/*
 * Holds the overlay styles and an overlay pixel size.
 */
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_Overlay : ScriptableObject {
		
		public GUIStyle STYLE_Waiting;
		public GUIStyle STYLE_Visible;
		public GUIStyle STYLE_Standard;
		public GUIStyle STYLE_Header;
		
		/// <summary>
		/// Defaults to 400 unless the asset sets it.
		/// </summary>
		public int pixels				= 400;
		
	}
}
