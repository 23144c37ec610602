/*
 * Holds GUI styles for an error panel and for an event popup's main body, header and paragraph
 * text.
 */
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_GuiPopUp : ScriptableObject {
		
        public GUIStyle STYLE_ErrorPanel        = new GUIStyle();
        public GUIStyle STYLE_EventMain         = new GUIStyle();
        public GUIStyle STLYE_EventHeader       = new GUIStyle();
        public GUIStyle STYLE_EventPara         = new GUIStyle();
        
	}
}
