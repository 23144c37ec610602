/*
 * Save-as dialog combining a tree of existing files, a file-name box, and Save and Cancel buttons.
 * The file name is kept in step both ways: typing selects a matching entry in the tree, and
 * PopUpUpdate copies a tree selection into the name. That copy is flagged so the text-box callback
 * does not treat it as a user edit. Saving, by button or by Return in the name box, runs
 * SaveClicked, which writes either through CustomSaveFunction or by saving the object produced for
 * that name. Only on success does it call Accept on the PopTreeView, so the caller's callback
 * receives the path.
 */
namespace SeltaVel.Ui.Special.PopUps
{
    using System;
    using Consoles;
    using Consoles.Interpretters.Subjective.Buttons;
    using Core.FilesAndFolders;
    using Localisation;
    using SeltaVel.Ui.Tips;
    using Displayer;
    using Core;
    using Core.Help;
    using Internal;
    using Localisation.Runtime.FileManagers.Files;
    using TreeSelection;
    using UnityEngine;


    public class PopupTreeViewSave<T> : AbstractPopup<PopTreeView>
    {
        public static                                                                              ILocFile _locFile;
        /// <summary>
        /// Produces the data to save from the chosen file name; the other constructors wrap a fixed
        /// value or a parameterless factory into this form.
        /// </summary>
        private                                                                                    Func<string, T>            _objectToSave;
        public Func<IHasFileSource, bool>                                                          CustomSaveFunction;
        /// <summary>
        /// Set when PopUpUpdate copies the tree selection into _fileName; cleared by the next
        /// text-box change callback.
        /// </summary>
        private                                                                                    bool                       _justChanged    = false;
        public                                                                                     string                     _fileName       = "";
        /// <summary>
        /// A close button is shown, so closing the window marks the focus done without calling the
        /// save callback.
        /// </summary>
        public override bool                                                                       DisplayCloseButton
        {
            get;
        }                                                                          = true;

        static PopupTreeViewSave()
        {
            _locFile = Loc.GetFile( "UI_Popups_TreeSave" );
        }

        /// <summary>
        /// t_string is the name of the tree location selected (should always be the whole path)bool is true if pressed ok</summary>
        public PopupTreeViewSave( string title, ITreeSelectorGuiElement tree, Action<string, bool> stringAction, Func<string, T> objectToSave, string filename )
            : base( title, new PopTreeView( tree, stringAction ) )
        {
            _objectToSave = objectToSave;
            _fileName     = filename;
        }
        
        /// <summary>
        /// Selects the tree entry matching the current file name, if the tree has one.
        /// </summary>
        public void FocusFileByName()
        {
            _focus.Tree.SelectIfExists( _fileName );
        }
        
        public PopupTreeViewSave( string title, ITreeSelectorGuiElement tree, Action<string, bool> stringAction, Func<T> objectToSave, string filename ) : this( title, tree, stringAction, s => objectToSave(), filename )
        {
        }

        public PopupTreeViewSave( string title, ITreeSelectorGuiElement tree, Action<string, bool> stringAction, T objectToSave, string filename ) : this( title, tree, stringAction, () => objectToSave, filename )
        {
        }

        protected override int Width
        {
            get
            {
                return 420;
            }
        }

        protected override int Height
        {
            get
            {
                return 500;
            }
        }
        
        public override void OnGui()
        {
            base.OnGui();
            // Return pressed in the SaveName text box saves; unlike the Save button, this path
            // also beeps after a successful save.
            if (GuiDisplayer.GetSingleton().EventWrapper.CheckKeyPressInTextBox(KeyCode.Return, "SaveName"))
            {
                if (SaveClicked())
                {
                    Core.UiSounds.GUISoundManager.GetSingleton().PlayBeep();

                    this._focus.Accept();
                }
            }
        }

        protected override void AddContentToWindow( ConsoleWindow window )
        {

            ScreenSegmentTreeViewPopUp treeView = window.Screen.AddSegment(new ScreenSegmentTreeViewPopUp(window.Screen, _focus.Tree), InsertPosition.OnCursor);
            treeView.SpaceAbove = 20;
            treeView.SpaceBelow = 20;

            Consoles.Segments.ScreenSegmentStandard textbox = window.Screen.CreateStandardSegment();
            textbox.SpaceAbove = 20;
            textbox.SpaceBelow = 20;

            // The box is registered under the name SaveName, which OnGui checks for Return, and
            // its input is cleaned by Strings.CleanStringFilenameNoFullStop.
            textbox.AddInterpretter(new Consoles.Interpretters.Subjective.Texts.TextInput<PopupTreeViewSave<T>>(this, Consoles.Getters.M.m<PopupTreeViewSave<T>>(I => this._fileName), 
                Consoles.Getters.M.m<PopupTreeViewSave<T>>(I => _locFile.Get("Popup_FileName", "File name", true)), 
                Consoles.Getters.M.m<PopupTreeViewSave<T>>(new ToolTip(_locFile.Get("Popup_FileName_Tip", "The name of the file to save to", true), 200)),
                (I, s) =>
                {
                    // Skips the change right after PopUpUpdate copied the tree selection into the
                    // name, so that update does not beep or reselect; a real edit selects the
                    // matching tree entry if there is one.
                    if (s != _fileName && !_justChanged)
                    {
                        Core.UiSounds.GUISoundManager.GetSingleton().PlayBeep();

                        this._fileName = s;

                        this._focus.Tree.SelectIfExists(s);
                    }
                    
                    _justChanged = false;
                },
                null,
                s => Strings.CleanStringFilenameNoFullStop(s),
                (I, s) => null
            )).FocusUs("SaveName");

            window.Screen.CreateSpace();

            Consoles.Segments.ScreenSegmentTable buttons = window.Screen.CreateTableSegment(2, 1);
            buttons.SqueezeTable = false;
            buttons.SpaceBelow = 20;
            // The label reads Save over while the tree has a selection and Save otherwise; the
            // button fades out while the file name is empty, and SaveClicked also refuses an empty
            // name.
            buttons.AddInterpretter(new SubjectiveButton<PopTreeView>(this._focus, Consoles.Getters.M.m<PopTreeView>( I => I.Tree.HasSelection ? _locFile.Get("String_Save", "Save over", true) : _locFile.Get("String_Save2", "Save", true) )
                , Consoles.Getters.M.m<PopTreeView>(new ToolTip(_locFile.Get("String_Save2_Tip", "Save this file", true), 200)), null, (I) =>
                {
                    if (SaveClicked())
                    {
                        this._focus.Accept();
                    }
                })).FadeOut = Consoles.Getters.M.m<PopTreeView>(I => this._fileName.Length == 0);

            // Cancel reports an empty path with false through PopTreeView.Cancel.
            buttons.AddInterpretter( SubjectiveButton<PopTreeView>.Quick
                ( this._focus, _locFile.Get( "Button_Cancel", "Cancel", true ), new ToolTip( _locFile.Get( "Button_Cancel_Tip", "Cancel", true ), 200 ), I => I.Cancel() ) );
        }

        /// <summary>
        /// Returns true only when the data was written; an empty name, a null object to save, or a
        /// failed SaveData gives false.
        /// </summary>
        private bool SaveClicked()
        {
            if ( _fileName.Length > 0 )
            {
                if (CustomSaveFunction != null)
                {
                    IHasFileSource source;

                    // A tree selection means the name is taken as an existing file to overwrite;
                    // otherwise a new file is created in CurrentSource.
                    if ( this._focus.Tree.HasSelection )
                    {
                        source = _focus.Tree.CurrentSource.GetFile(_fileName);
                    }
                    else
                    {
                        source = _focus.Tree.CurrentSource.CreateFile(_fileName);
                    }
                    
                    var result = CustomSaveFunction(source);

                    // The tree is refreshed before reselecting, so a newly created file is present
                    // when SelectIfExists looks for it.
                    _focus.Tree.Refresh();
                    _focus.Tree.SelectIfExists(_fileName);
                    return result;
                }
                
                T dataToSave = this._objectToSave( _fileName );

                // A null result cancels the save silently, with no failure sound.
                if ( dataToSave != null )
                {
                    if ( this._focus.Tree.HasSelection )
                    {
                        if ( !this._focus.Tree.CurrentSource.GetFile( this._fileName ).FileSource.SaveData( dataToSave ) )
                        {

                            Core.UiSounds.GUISoundManager.GetSingleton().PlayFailure();
                            return false;
                        }
                        this._focus.Tree.Refresh();
                        
                        return true;
                    }
                    
                    if ( !this._focus.Tree.CurrentSource.CreateFile( this._fileName ).FileSource.SaveData( dataToSave ) )
                    {

                        Core.UiSounds.GUISoundManager.GetSingleton().PlayFailure();
                        return false;
                    }
                    
                    this._focus.Tree.Refresh();
                    this._focus.Tree.SelectIfExists( _fileName );

                    return true;
                }

                return false;
            }

            return false;
        }

        public override bool PopUpUpdate()
        {
            // Lets a base implementation dequeue first; the one in AbstractPopup always returns
            // false.
            if ( base.PopUpUpdate() )
                return true;
            
            // Example: clicking Hull in the tree while the box holds Draft sets the name to Hull
            // and flags _justChanged.
            if ( _focus.Tree.SelectionName != null && _fileName != _focus.Tree.SelectionName)
            {
                _fileName = _focus.Tree.SelectionName;
                _justChanged = true;
            }
            return false;
        }

    }
}
