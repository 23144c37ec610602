/*
 * Holds the styles, default rect and height for a scrolling message.
 */
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_ScrollingMessage : ScriptableObject {
		

		public GUIStyle STYLE_Message			= new GUIStyle();
		public GUIStyle STYLE_Panel				= new GUIStyle();
		public Rect R_DefaultRect				= new Rect(0f, 0f, 100f, 100f);
		public float Height						= 30f;
	}
}
