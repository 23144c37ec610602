/*
 * Holds the warning style for rotated UI.
 */
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_RotatedUi : ScriptableObject {
		
		public GUIStyle STYLE_Warning		= new GUIStyle();
		
	}
}
