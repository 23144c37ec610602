/*
 * Callbacks that draw GUI for a data item, either on its own or inline with its source.
 */
using SeltaVel.Core.FilesAndFolders;

namespace SeltaVel.Ui.TreeSelection
{
  public interface ITreeSelectorAction<in TData, in TDataSource> where TData : class
  {
    void OnGui (TData data);

    void OnInlineGui (TData data, TDataSource source);
  }
}
