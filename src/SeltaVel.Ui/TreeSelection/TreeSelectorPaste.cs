/*
 * Offers one paste button that lists the pending items and, when clicked, runs fnPasteFile for
 * each onto the target passed to OnGui, empties the list and raises Click. The button shows only
 * when ShowCondition accepts the target and the list holds at least one item.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core.Help;
using SeltaVel.Core.UiSounds;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    public class TreeSelectorPaste<TData, TDataFile> : ITreeSelectorAction<TData, TData> where TData : class
    {
        private readonly List<TDataFile> _selectedList = new List<TDataFile>();

        public event EventHandler<ClickEventArgs> Click = (s, e) => { };

        /// <summary>
        /// The list is kept by reference, replacing the initializer, so items added by whoever owns
        /// it appear here and the Clear in Paste empties it for that owner too.
        /// </summary>
        public TreeSelectorPaste(List<TDataFile> selectionList)
        {
            _selectedList = selectionList;
        }

        public ButtonInfo PasteButtonInfo { get; set; }

        public Func<TData, bool> ShowCondition { get; set; }
        public Func<TDataFile, string> NameGetter { get; set; }

        public void OnGui(TData dataIn)
        {
            if (ShowCondition != null && !ShowCondition(dataIn)) return;

            if (_selectedList.Count <= 0) return;

            // For items named a and b this builds "Paste: a, b, ", trailing separator included,
            // before passing it to SplitTextOverLines with 48.
            var text = "Paste: ";
            foreach (var file in _selectedList)
            {
                text += NameGetter(file) + ", ";
            }

            text = Strings.SplitTextOverLines(text, 48);
            if (GUILayout.Button(new GUIContent(text, PasteButtonInfo.Image), PasteButtonInfo.Style))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                Paste(dataIn);
            }
        }

        public delegate void PastePerFileOperation(TData folder, TDataFile file);

        public PastePerFileOperation fnPasteFile { get; set; }

        private void Paste(TData dataIn)
        {
            foreach (var file in _selectedList)
            {
                fnPasteFile(dataIn, file);
            }
            _selectedList.Clear();

            Click(this, new ClickEventArgs(dataIn));
        }

        public void OnInlineGui(TData data, TData source){ }

        public class ClickEventArgs : EventArgs
        {
            public ClickEventArgs(TData data)
            {
                Data = data;
            }

            public TData Data { get; private set; }
        }
    }
}
