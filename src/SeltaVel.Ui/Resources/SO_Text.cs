/*
 * Holds heading, paragraph, box and indentation text styles. H1 through Box1 come only from the
 * asset.
 */
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_Text : ScriptableObject {
		
		public GUIStyle H1;
        public GUIStyle H2;
        public GUIStyle H3;
        public GUIStyle para;
        public GUIStyle Box1;
        public GUIStyle NotIndended     = new GUIStyle();
        public GUIStyle Indented        = new GUIStyle();
        public GUIStyle IndentedEditable= new GUIStyle();
	}
}
