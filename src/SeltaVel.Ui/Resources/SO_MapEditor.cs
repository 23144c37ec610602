/*
 * Holds the layout rects and GUI styles the map editor draws with. It derives from
 * ScriptableObjectFontSizeUpdate rather than hooking font changes itself. Rects with an
 * initializer are defaults that the asset can override. Styles without an initializer take their
 * values only from the serialised asset.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_MapEditor : ScriptableObjectFontSizeUpdate {
		

		public Rect R_up                        = new Rect(0f, 0f, 100f, 100f);
		public Rect R_down                      = new Rect(0f, 0f, 100f, 100f);
		public Rect R_GameConfigurationPanel    = new Rect(0f, 0f, 100f, 100f);
		/// <summary>
		/// These two tab selector rects default to zero size, so they need real values in the asset
		/// before anything shows.
		/// </summary>
		public Rect R_TabSelector               = new Rect(0f, 0f, 0f, 0f);
		public Rect R_InstanceTabSelector       = new Rect(0f, 0f, 0f, 0f);
		public Rect R_SubTabSelector            = new Rect(0f, 0f, 200f, 400f);
		public Rect R_InstanceSelectPanel       = new Rect(0f, 0f, 100f, 100f);
		public Rect R_InstanceEditPanel         = new Rect(0f, 0f, 100f, 100f);
		public Rect R_CommonHeaderPanel         = new Rect(0f, 0f, 100f, 100f);
		public Rect R_SpecificHeaderPanel       = new Rect(0f, 0f, 100f, 100f);
		public Rect R_InstanceErrorPanel        = new Rect(0f, 0f, 100f, 100f);
		
		public GUIStyle STYLE_Texture			    = new GUIStyle();
		public GUIStyle STYLE_HelpButton		    = new GUIStyle();
		
		public GUIStyle STYLE_Copy				    = new GUIStyle();
		public GUIStyle STYLE_Paste				    = new GUIStyle();
		public GUIStyle STYLE_Delete				= new GUIStyle();
		public GUIStyle STYLE_Origin				= new GUIStyle();
	
		/// <summary>
		/// None of these styles has an initializer, so they hold only what the asset provides.
		/// </summary>
		public GUIStyle STYLE_TabSelector;
		public GUIStyle STYLE_AttributeBoarder;
		public GUIStyle STYLE_Panel;
		public GUIStyle STYLE_Increment;
		public GUIStyle STYLE_Decrement;
		public GUIStyle STYLE_ScrollView;
		public GUIStyle STYLE_DropDownBox;
		public GUIStyle STYLE_DropDownList;
		public GUIStyle STYLE_AttributeEditable;
		public GUIStyle STYLE_AttributeDisplay;
		public GUIStyle STYLE_DeleteButton;
		public GUIStyle STYLE_NewButton;
		public GUIStyle STYLE_HeadingBeforeInputBox;
		public GUIStyle STYLE_StandardButton;
		public GUIStyle STYLE_InstanceOnMap;
		
		
		
		/// <summary>
		/// The full error panel defaults to ten times as tall as it is wide. It uses the three
		/// heading styles below.
		/// </summary>
		public Rect R_FullErrorPanel                 = new Rect(0f, 0f, 100f, 1000f);
		public GUIStyle STYLE_ErrorTextH1       = new GUIStyle();
		public GUIStyle STYLE_ErrorTextH2       = new GUIStyle();
		public GUIStyle STYLE_ErrorTextH3       = new GUIStyle();
		
		
		/// <summary>
		/// Normal and selected styles come in pairs, so a caller can switch between them on
		/// selection state.
		/// </summary>
		public GUIStyle STYLE_ColorBox               = new GUIStyle();
		public GUIStyle STYLE_ColorBoxSelected       = new GUIStyle();
		
		public GUIStyle STYLE_ObjectSelectButton         = new GUIStyle();
		public GUIStyle STYLE_ObjectSelectButtonSelected = new GUIStyle();
		
		public GUIStyle STYLE_Tab                        = new GUIStyle();
		public GUIStyle STYLE_TabSelected                = new GUIStyle();
		
	}
}
