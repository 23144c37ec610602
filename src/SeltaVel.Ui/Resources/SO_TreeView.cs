/*
 * Holds the styles and images for a tree view of folders and blueprints: buttons, list rows, cut
 * and paste, folder creation, a multi-step delete confirmation, refresh and sorting. Font handling
 * happens in two steps. On load and on each UI settings event, the console font size is only
 * recorded in UnscaledFontSize. UpdateFontSize then writes whatever size the caller gives it into
 * every GUIStyle field. This lets the caller derive a scaled size from UnscaledFontSize before
 * applying it.
 */
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
namespace SeltaVel.Ui.Resources
{
	public class SO_TreeView : ScriptableObject, IScriptableObject
    {
		
		// This is the style for the main title and save button
		public GUIStyle STYLE_SaveButton = new GUIStyle();

        public GUIStyle favouriteButton = new GUIStyle();
        public GUIStyle favouriteNowButton = new GUIStyle();

        public GUIStyle currentProjectButton = new GUIStyle();
        public GUIStyle currentProjectNowButton = new GUIStyle();
        // These are the styles for the rows in the long lists
        // In each of these styles you should specify the normal
        // state and the hover state. Just copy and paste one for
        // your own format.
        public GUIStyle folderStyle;
		/// <summary>
		/// IconStyle builds a new GUIStyle for each field it initialises. Because no two icon
		/// styles share an instance, a change to one style's fontSize leaves the others as they
		/// were.
		/// </summary>
		public GUIStyle upOneLevelStyle = IconStyle();
		/// <summary>
		/// The styles without an initializer, such as this one, come from the asset. UpdateFontSize
		/// writes to them too, so the asset must supply them.
		/// </summary>
		public GUIStyle blueprint;
		public GUIStyle selectedBlueprint;
		public GUIStyle beginCut = IconStyle();
		public GUIStyle endCut = IconStyle();
		public GUIStyle paste;
		public GUIStyle beingNewFolder = IconStyle();
		public GUIStyle endNewFolder = IconStyle();
		public GUIStyle makeNewFolder = IconStyle();
		public GUIStyle box;
		
		public GUIStyle delete;
		public GUIStyle deleteConfirm1;
		public GUIStyle deleteConfirm2;
		public GUIStyle deleteConfirm3;
		public GUIStyle deleteConfirm4;
		public GUIStyle deleteConfirm5Final;
		public GUIStyle refreshStyle = IconStyle();
		
		public GUIStyle abcSort = IconStyle();
		public GUIStyle dateSort = IconStyle();
		
		/// <summary>
		/// Starts at 18, and is replaced by the console font size once OnLoaded runs.
		/// </summary>
		public int UnscaledFontSize = 18;

		//==================================================================================================================
		//                              Images	
		//==================================================================================================================	
		
		public Texture2D blueprintImage;
		/// <summary>
		/// These textures are assigned in the asset and are not set by code here.
		/// </summary>
		public Texture2D folderImage;
		public Texture2D pasteImage;

        /// <summary>The plainest form of the asset's icon-only button styles: a blank icon of a fixed size.</summary>
        private static GUIStyle IconStyle() => new GUIStyle { fixedWidth = 24, fixedHeight = 24 };

        public void OnLoaded()
        {
            ChangeFontSize(ConsoleStyles.Instance.FontSize);
            GameEvents.UiSettingsRedefined.RegWithEvent((s) => ChangeFontSize(s.FontSize));
        }

        private void ChangeFontSize(int fontSize)
        {
            // Only records the size, and no style changes here. A caller reads it and passes a
            // size to UpdateFontSize.
            UnscaledFontSize = fontSize;
        }


        public void UpdateFontSize(int fontSize)
        {
            // Applies one size to every GUIStyle field of the asset, icon styles included.
            STYLE_SaveButton.fontSize           = fontSize;
            favouriteButton.fontSize            = fontSize;
            favouriteNowButton.fontSize         = fontSize;
            currentProjectButton.fontSize       = fontSize;
            currentProjectNowButton.fontSize    = fontSize;

            folderStyle.fontSize                = fontSize;
            upOneLevelStyle.fontSize            = fontSize;
            blueprint.fontSize                  = fontSize;   
            selectedBlueprint.fontSize          = fontSize;
            beginCut.fontSize                   = fontSize;         
            endCut.fontSize                     = fontSize;           
            paste.fontSize                      = fontSize;            
            beingNewFolder.fontSize             = fontSize;       
            endNewFolder.fontSize               = fontSize;         
            makeNewFolder.fontSize              = fontSize;        
            box.fontSize                        = fontSize;
            delete.fontSize                     = fontSize;
            deleteConfirm1.fontSize             = fontSize;   
            deleteConfirm2.fontSize             = fontSize;     
            deleteConfirm3.fontSize             = fontSize;    
            deleteConfirm4.fontSize             = fontSize;    
            deleteConfirm5Final.fontSize        = fontSize;                         
            refreshStyle.fontSize               = fontSize;             

            this.abcSort.fontSize               = fontSize;

            this.dateSort.fontSize              = fontSize;
        }
    }
}
