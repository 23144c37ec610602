/*
 * Browses a tree of folder-like sources. It holds the current source, its child sources and data
 * items (fetched through getters passed in and sorted by the saved sort mode), a stack of sources
 * to return up through, and the selected item. Navigation pushes the current source before
 * GoToNode moves, clears the selection, refreshes and notifies the source listener. OnGui draws a
 * toolbar, folder buttons, data buttons with their inline actions and the source actions. It fires
 * the selection callback only after the layout has been closed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SeltaVel.Core.Constants;
using SeltaVel.Core.FilesAndFolders;
using SeltaVel.Core.UiSounds;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Resources;
using UnityEngine;




namespace SeltaVel.Ui.TreeSelection
{
    public class TreeSelectorGuiElement<TData, TDataSource> : ITreeSelectorGuiElement where TData : class, IData where TDataSource : class, IData, IFolder
    {
        public bool ScaleTheUi { get; set; } = true;

        private readonly System.Func<TData, string> _dataDisplayTextGetter;
        private readonly System.Func<TDataSource, IEnumerable<TDataSource>> _sourceChildrenGetter;
        private readonly System.Func<TDataSource, IEnumerable<TData>> _sourceDataGetter;
        private readonly System.Func<TDataSource, string> _sourceDisplayTextGetter;

        private Action<TData> fnSelectionChanged = null;

        private Action<TDataSource> fnSourceChanged = null;

        private Vector2 _scrollPosition;

        /// <summary>
        /// The mode lives in the player profile's MUi module, so every selector that reads that
        /// module shares it; the sort buttons also save it.
        /// </summary>
        public Core.Enumerations.SortMethod SortMode
        {
            get
            {
                return ProfileManager.Instance.GetModule<MUi>().TreeViewSortMethod;
            }
            set
            {
                ProfileManager.Instance.GetModule<MUi>().TreeViewSortMethod = value;
            }
        }

        /// <summary>
        /// Called on the live data list when sorting by Date; it must sort in place because its
        /// result is not read.
        /// </summary>
        private System.Action<List<TData>> _fnSortDate;

        /// <summary>
        /// CurrentSource must be set before Refresh, because Refresh queries both getters with it.
        /// </summary>
        public TreeSelectorGuiElement(TDataSource root, System.Func<TData, string> dataDisplayTextGetter, System.Func<TDataSource, string> sourceDisplayTextGetter, System.Func<TDataSource, IEnumerable<TData>> sourceDataGetter, System.Func<TDataSource, IEnumerable<TDataSource>> sourceSourcesGetter, System.Action<List<TData>> fnSortDate)
        {
            _sourceDisplayTextGetter = sourceDisplayTextGetter;
            _dataDisplayTextGetter = dataDisplayTextGetter;
            _sourceDataGetter = sourceDataGetter;
            _sourceChildrenGetter = sourceSourcesGetter;
            _fnSortDate = fnSortDate;
            SourceActions = new Collection<ITreeSelectorAction<TDataSource, TDataSource>>();
            DataActions = new Collection<ITreeSelectorAction<TData, TDataSource>>();
            CurrentSource = root;
            Refresh();
        }

        public TDataSource CurrentSource { get; private set; }
        IFolder ITreeSelectorGuiElement.CurrentSource => CurrentSource;
        public TData CurrentData { get; private set; }

        /// <summary>
        /// AsReadOnly wraps the list instance that exists at that moment. After a Refresh replaces
        /// the field, a wrapper taken earlier still shows the old items.
        /// </summary>
        public ReadOnlyCollection<TData> CurrentDataList => _currentDataList.AsReadOnly();

        public ReadOnlyCollection<TDataSource> CurrentSourceList => _currentDataSources.AsReadOnly();

        /// <summary>
        /// The top is the parent of CurrentSource and the bottom is the first source the selector
        /// navigated away from.
        /// </summary>
        private readonly System.Collections.Generic.Stack<TDataSource> _treeStack = new Stack<TDataSource>();

        public Collection<ITreeSelectorAction<TDataSource, TDataSource>> SourceActions { get; set; }
        public Collection<ITreeSelectorAction<TData, TDataSource>> DataActions { get; set; }

        /// <summary>
        /// CurrentData may be null here, for example after navigation has cleared it.
        /// </summary>
        private void SelectionHasChanged()
        {
            if (fnSelectionChanged != null)
                fnSelectionChanged?.Invoke(CurrentData);
        }

        public void SetOnSelectionChangedCallback(System.Action<TData> onChange)
        {
            fnSelectionChanged = onChange;
        }

        private void SourceHasChanged()
        {
            if (fnSourceChanged != null)
                fnSourceChanged?.Invoke(CurrentSource);
        }

        public void SetOnSourceChangedCallback(System.Action<TDataSource> onChange)
        {
            fnSourceChanged = onChange;
        }

        public void OnGui(Rect dimensions)
        {

            OnGui(dimensions, null);

        }

        /// <summary>
        /// Render the treeView
        /// </summary>
        /// <param name="fnSelectionChanged"> called at the end of the render, not the end of the frame</param>
        public void OnGui(Rect dimensions, Action<TData> fnSelectionChanged)
        {
            // A callback passed in replaces the registered one only for this call. It is restored
            // at the end.
            SO_TreeView guiFrames = R_Ui.SO_TreeView.Get();

            if (ScaleTheUi)
                guiFrames.UpdateFontSize(0);
            else
                guiFrames.UpdateFontSize(guiFrames.UnscaledFontSize);

            Action<TData> registeredCallback = this.fnSelectionChanged;
            if (fnSelectionChanged != null)
                this.fnSelectionChanged = fnSelectionChanged;

            TData beforeData = CurrentData;

            GUILayout.BeginVertical(guiFrames.box);

            // The scroll position is kept in a field so that it persists between GUI passes.
            _scrollPosition = GUILayout.BeginScrollView(_scrollPosition, GUILayout.Width(dimensions.width), GUILayout.Height(dimensions.height));

            GUILayout.Space(2);

            GUILayout.BeginHorizontal();

            #region upOneDirectory

            // The up button only appears when there is somewhere to go back to.
            if (_treeStack.Any())
            {
                if (GUILayout.Button("", guiFrames.upOneLevelStyle))
                {
                    GUISoundManager.GetSingleton().PlayBeep();
                    // Popping without pushing moves up one level.
                    GoToNode(_treeStack.Pop());
                }


            }

            #endregion


            #region refresh

            if (GUILayout.Button("", guiFrames.refreshStyle))
            {
                Refresh();
                GUISoundManager.GetSingleton().PlayBeep();
            }

            #endregion

            #region abcSort

            // The sort choice is saved to the UI profile modules before the lists are rebuilt.
            if (GUILayout.Button("", guiFrames.abcSort))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                SortMode = Core.Enumerations.SortMethod.Alphabetical;
                ProfileManager.Instance.Save(t => t.ModuleTypeSpecific == ModuleTypeSpecific.UI);
                Refresh();


            }

            #endregion

            #region dateSort

            if (GUILayout.Button("", guiFrames.dateSort))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                SortMode = Core.Enumerations.SortMethod.Date;
                ProfileManager.Instance.Save(t => t.ModuleTypeSpecific == ModuleTypeSpecific.UI);
                Refresh();

            }

            #endregion

            GUILayout.EndHorizontal();

            #region sources

            // A folder click runs Refresh, which replaces _currentDataSources with a new list.
            // This loop keeps enumerating the old list, so it does not throw.
            foreach (TDataSource currentDataSource in _currentDataSources)
            {
                GUILayout.BeginHorizontal();

                if (GUILayout.Button(new GUIContent("[" + _sourceDisplayTextGetter.Invoke(currentDataSource) + "]", guiFrames.folderImage), guiFrames.folderStyle))
                {
                    GUISoundManager.GetSingleton().PlayBeep();
                    SimulateClick(currentDataSource);
                }

                // A source action gets the folder both as its data and as its source.
                foreach (ITreeSelectorAction<TDataSource, TDataSource> action in SourceActions)
                {
                    action.OnInlineGui(currentDataSource, currentDataSource);
                }


                GUILayout.EndHorizontal();
            }

            #endregion

            GUILayout.Space(3);

            bool clicked = false;


            #region data

            foreach (TData currentData in _currentDataList)
            {
                // For a class-constrained generic type, == compares references, so only the same
                // instance counts as selected.
                bool isOn = CurrentData == currentData;

                GUILayout.BeginHorizontal();

                if (GUILayout.Button(new GUIContent(_dataDisplayTextGetter.Invoke(currentData), guiFrames.blueprintImage), isOn ? guiFrames.selectedBlueprint : guiFrames.blueprint))
                {
                    CurrentData = currentData;
                    clicked = true;
                    GUISoundManager.GetSingleton().PlayBeep();
                }

                foreach (ITreeSelectorAction<TData, TDataSource> action in DataActions)
                {
                    action.OnInlineGui(currentData, CurrentSource);
                }


                GUILayout.EndHorizontal();
            }

            #endregion

            #region actions
            // Full source actions are drawn after both lists and work on the current source.
            if (SourceActions.Any())
            {
                GUILayout.Space(3);

                foreach (ITreeSelectorAction<TDataSource, TDataSource> action in SourceActions)
                {
                    action.OnGui(CurrentSource);
                }
            }

            #endregion


            GUILayout.EndScrollView();

            GUILayout.EndVertical();

            // The non-short-circuit | also fires the callback when the already selected item is
            // clicked again. Navigation that cleared a selection fires it too, with null.
            if ((!(beforeData == CurrentData)) | clicked)
                SelectionHasChanged();

            if (fnSelectionChanged != null)
                this.fnSelectionChanged = registeredCallback;
        }

        /// <summary>
        /// Unlike a real click in OnGui, this fires nothing when the item is already selected.
        /// </summary>
        public void SimulateClick(TData data)
        {
            if (CurrentData == data)
                return;
            CurrentData = data;
            SelectionHasChanged();
        }

        public void SimulateClick(TDataSource source)
        {
            _treeStack.Push(CurrentSource);
            GoToNode(source);
        }

        public void SimulateUpOneLevel()
        {
            if (_treeStack.Any())
                GoToNode(_treeStack.Pop());
        }

        /// <summary>
        /// Clearing and refreshing come before the notification, so a listener sees the new lists
        /// and no selection.
        /// </summary>
        private void GoToNode(TDataSource source)
        {
            CurrentSource = source;
            CurrentData = default(TData);
            Refresh();
            SourceHasChanged();
        }

        /// <summary>
        /// Only looks among the current child sources, and does nothing when none match.
        /// </summary>
        public void GoToMatchingSub(System.Func<TDataSource, bool> predicate)
        {
            TDataSource matching = _currentDataSources.FirstOrDefault(predicate);
            if (matching == null)
                return;
            _treeStack.Push(CurrentSource);
            GoToNode(matching);
        }

        /// <summary>
        /// The last source popped is the bottom of the stack. If the stack is empty, the source
        /// stays the same. Neither the source callback nor the selection callback fires here.
        /// </summary>
        public void GoToRoot()
        {
            while (_treeStack.Any())
                CurrentSource = _treeStack.Pop();

            CurrentData = default(TData);
            Refresh();
        }

        /// <summary>
        /// With no match CurrentData becomes null, so a missing item clears an existing selection
        /// and returns true.
        /// </summary>
        public bool SelectMatching(System.Func<TData, bool> predicate)
        {
            TData beforeData = CurrentData;
            CurrentData = CurrentDataList.FirstOrDefault(predicate);

            if (beforeData != CurrentData)
            {
                SelectionHasChanged();
                return true;
            }
            return false;
        }


        public bool SearchEverywhere(System.Func<TData, bool> predicate)
        {
            return _SearchEverywhere(predicate);
        }

        /// <summary>
        /// A depth-first search: it checks the current items and then recurses into each child
        /// source. On success it stays in the folder where the item was found, with the stack
        /// holding the path to it. After a failed branch it pops back, refreshes and notifies. Each
        /// folder it visits fires the source callback, and a failed search that entered any child
        /// leaves the selection cleared without a selection callback.
        /// </summary>
        private bool _SearchEverywhere(System.Func<TData, bool> predicate)
        {
            TData data = CurrentDataList.FirstOrDefault(predicate);
            if (data == null)
            {
                // CurrentSourceList wraps the list taken before descending, so the Refresh calls
                // inside the loop do not change what is enumerated.
                foreach (TDataSource childSource in CurrentSourceList)
                {
                    _treeStack.Push(CurrentSource);
                    GoToNode(childSource);
                    if (_SearchEverywhere(predicate))
                        return true;
                    CurrentSource = _treeStack.Pop();
                    Refresh();
                    SourceHasChanged();
                }
            }
            else
            {
                if (CurrentData != data)
                {
                    CurrentData = data;
                    SelectionHasChanged();
                }
                return true;
            }
            return false;
        }

        private List<TData> _currentDataList = new List<TData>();

        private List<TDataSource> _currentDataSources = new List<TDataSource>();

        public void ClearSelection()
        {
            // Clears the selection without firing the selection callback.
            CurrentData = null;
        }

        public bool HasSelection
        {
            get
            {
                return CurrentData != null;
            }
        }

        public string SelectionName
        {
            get
            {
                return CurrentData?.Name;
            }
        }

        public void Refresh()
        {
            _currentDataList = _sourceDataGetter(CurrentSource).ToList();

            _currentDataSources = _sourceChildrenGetter(CurrentSource).ToList();

            // Outside Date mode, items are sorted by Name with string.CompareTo, which compares
            // using the current culture.
            if (SortMode == Core.Enumerations.SortMethod.Date)
                _fnSortDate(_currentDataList);
            else
                _currentDataList.Sort((x, y) => x.Name.CompareTo(y.Name));
        }

        public string GetLocationFromRootFolder(Func<IData, string> folderNameGetter)
        {


            string location = "";

            // Stack.ToList returns the top first, so the last index is the bottom entry, which the
            // loop leaves out.
            List<TDataSource> ancestorFolders = _treeStack.ToList();

            if (ancestorFolders.Count > 0)
            {
                // For example, moving from root R into A and then into B leaves the stack as [A,
                // R]. Only A is taken from the stack, then B, which gives the getter's text for A
                // followed by B. At the root the result is an empty string.
                for (int i = ancestorFolders.Count - 2; i >= 0; i--)
                    location += folderNameGetter(ancestorFolders[i]);

                location += folderNameGetter(CurrentSource);
            }

            return location;
        }

        /// <summary>
        /// Used to ensure lip consistency after an item is changed elsewhere 
        /// </summary>
        public bool SelectIfExists(string name)
        {
          

            // A selection with a different name is cleared silently first. If the name is then not
            // found, SelectMatching compares null with null and returns false without a callback.
            if (CurrentData != null)
                if (CurrentData.Name != name)
                    ClearSelection();

          return  SelectMatching(d => d.Name == name);

        }


    }
}
