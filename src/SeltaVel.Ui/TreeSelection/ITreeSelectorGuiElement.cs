/*
 * A folder tree picker drawn into a rect. It tracks a selection and gives that selection's path
 * from the root folder using a name getter. It can clear the selection, select by name, refresh,
 * and toggle UI scaling.
 */
using SeltaVel.Core.FilesAndFolders;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
  public interface ITreeSelectorGuiElement
  {
    void OnGui (Rect dimensions);

    bool HasSelection { get; }

    string SelectionName { get; }

    string GetLocationFromRootFolder (System.Func<IData, string> folderNameGetter);

    void ClearSelection();

    IFolder CurrentSource { get; }

    bool SelectIfExists (string name);

    void Refresh();

    bool ScaleTheUi { get; set; }
  }
}
