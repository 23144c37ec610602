/*
 * Holds the GUI styles for a drop-down box and its list.
 */
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_DropDownMenu : ScriptableObject {
		
		public GUIStyle STYLE_DropDownBox  = new GUIStyle();
		public GUIStyle STYLE_DropDownList = new GUIStyle();
		
	}
}
