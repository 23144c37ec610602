/*
 * Holds every UI asset as a static loader keyed by a resource path under "R_Ui/". The loaders are
 * created when the class is first used. GUI skins and textures use the simple and texture loaders.
 * Each style asset that has an OnLoaded font-size hook is held by a ScriptableObjectLoader.
 */
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Ui.Special.InfoStore;
using SeltaVel.Ui.uGui;
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	/// <summary>
	/// Other UI code reaches each loader through these static fields instead of loading assets by
	/// path itself.
	/// </summary>
	public class R_Ui {

		// Mode Independent Objects
		public static LoaderSimple<GUISkin> MainStyle = new LoaderSimple<GUISkin>("R_Ui/SKIN_NOTO");
		
		/// <summary>
		/// Each texture is paired with a "Selected" variant that loads from the asset with the same
		/// name plus "Over".
		/// </summary>
		public static TexLoader CyanBackground                  = new TexLoader("R_Ui/cyanbackground");
		public static TexLoader CyanBackgroundSelected          = new TexLoader("R_Ui/cyanbackgroundOver");
		
		public static TexLoader WhiteBackgroundBackground           = new TexLoader("R_Ui/whitebackground");
		public static TexLoader WhiteBackgroundBackgroundSelected   = new TexLoader("R_Ui/whitebackgroundOver");

		/// <summary>
		/// These are style assets whose GUIStyle fields and rects are filled in on the asset. The
		/// loader type differs by asset.
		/// </summary>
		public static LoaderSimple<SO_DropDownMenu>             SO_DropDownMenu        = new LoaderSimple<SO_DropDownMenu>("R_Ui/SO_DropDownMenu");
		public static ScriptableObjectLoader<SO_MessageWindow>  SO_MessageWindow       = new ScriptableObjectLoader<SO_MessageWindow>("R_Ui/SO_MessageWindow");	
		public static LoaderSimple<SO_Overlay>                  SO_Overlay             = new LoaderSimple<SO_Overlay>("R_Ui/SO_Overlay");
		public static LoaderSimple<SO_GuiPopUp>                 SO_GuiPopUp            = new LoaderSimple<SO_GuiPopUp>("R_Ui/SO_GuiPopUp");
		public static LoaderSimple<SO_ScrollingMessage>         SO_ScrollingMessage    = new LoaderSimple<SO_ScrollingMessage>("R_Ui/SO_ScrollingMessage");
		
		public static ScriptableObjectLoader<SO_MapEditor>      SO_MapEditor  = new ScriptableObjectLoader<SO_MapEditor>("R_Ui/SO_MapEditor");
		public static LoaderSimple<SO_Text>                     SO_Text  = new LoaderSimple<SO_Text>("R_Ui/SO_Text");
		public static ScriptableObjectLoader<SO_TreeView>       SO_TreeView  = new ScriptableObjectLoader<SO_TreeView>("R_Ui/SO_TreeView");
		public static ScriptableObjectLoader<SO_ButtonBar>      SO_ButtonBar           = new ScriptableObjectLoader<SO_ButtonBar>("R_Ui/SO_ButtonBar");

		public static ScriptableObjectLoader<SO_ProductionOverlay>          SO_ProductionOverlay  = new ScriptableObjectLoader<SO_ProductionOverlay>("R_Ui/SO_ProductionOverlay");
		public static ScriptableObjectLoader<SO_InfoStore>                  SO_InfoStore  = new ScriptableObjectLoader<SO_InfoStore>("R_Ui/SO_InfoStore");
		
		public static LoaderSimple<SO_RotatedUi>                SO_RotatedUi  = new LoaderSimple<SO_RotatedUi>("R_Ui/SO_RotatedUi");
		
		/// <summary>
		/// These are control textures loaded from short resource names, kept as they stand.
		/// </summary>
		public static TexLoader PlayerControls              = new TexLoader("R_Ui/PC");
		public static TexLoader BuildControls               = new TexLoader("R_Ui/BC");
		public static TexLoader AirModeControls             = new TexLoader("R_Ui/AMVC");
		public static TexLoader WaterModeControls           = new TexLoader("R_Ui/WMVC");
		
		public static TexLoader LoadingTextBar           = new TexLoader("R_Ui/loadingTextBar");

		/// <summary>
		/// This manager is loaded through the ScriptableObjectLoader path, like the other asset
		/// types that use that loader.
		/// </summary>
		public static ScriptableObjectLoader<UIManager> SO_uGUIManager = new ScriptableObjectLoader<UIManager>("R_Ui/SO_uGUIManager");

	}
}
