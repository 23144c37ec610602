/*
 * Model for a tree-selection popup: Accept reports the selected item's path with true, or an empty
 * string with false when nothing is selected. Cancel always reports an empty string with false.
 */
using System;
using SeltaVel.Ui.TreeSelection;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopTreeView : Pop
    {
        public readonly ITreeSelectorGuiElement Tree;

        /// <summary>
        /// string is the name of the tree location selected (should always be the whole path) bool is true if pressed ok
        /// </summary>
        private readonly Action<string, bool> _stringAction;

        private readonly Action<string> _onSelectionChange;
        
        public PopTreeView ( ITreeSelectorGuiElement tree, Action<string, bool> stringAction )
        {
            Tree          = tree;
            Tree.ScaleTheUi = false;
            _stringAction = stringAction;
        }

        public PopTreeView ( ITreeSelectorGuiElement tree, Action<string, bool> stringAction, Action<string> onSelectionChange ) : this( tree, stringAction )
        {
            _onSelectionChange = onSelectionChange;
        }

        public void Accept()
        {
            // Builds the path from each folder's name plus a trailing slash, with empty names
            // adding nothing, then appends the selection name; for example, folders Ships and
            // Small with selection Scout give Ships/Small/Scout.
            if ( this.Tree.HasSelection )
                _stringAction.Invoke( this.Tree.GetLocationFromRootFolder( ds => string.IsNullOrEmpty( ds.Name ) ? "" : ds.Name + "/" ) + Tree.SelectionName, true );
            else
                _stringAction.Invoke( "", false );

            Done = true;
        }

        public void Cancel()
        {
            _stringAction.Invoke( "", false );
            Done = true;
        }
    }
}
