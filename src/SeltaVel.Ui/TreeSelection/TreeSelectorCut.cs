/*
 * Toggles tree items in and out of a selection list with one button per row, drawn with
 * SelectedButtonInfo for listed items and NotSelectedButtonInfo otherwise; a click plays a beep
 * and flips the item's membership.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    public class TreeSelectorCut<TData, TDataSource> : ITreeSelectorAction<TData, TDataSource> where TData : class
    {
        private readonly List<TData> _selectedList = new List<TData>();

        /// <summary>
        /// Returns the live list rather than a copy, so callers see later toggles, and any change
        /// they make alters which rows draw as selected.
        /// </summary>
        public List<TData> GetSelectedList()
        {
            return _selectedList;
        }

        public ButtonInfo NotSelectedButtonInfo { get; set; }

        public ButtonInfo SelectedButtonInfo { get; set; }

        public Func<TData, bool> ShowCondition { get; set; }

        public void OnGui(TData dataIn) { }

        public void OnInlineGui(TData data, TDataSource source)
        {
            if (ShowCondition != null && !ShowCondition(data)) return;

            // Contains and Remove use the type's default equality, so an item equal to a listed
            // one counts as selected.
            var selected = _selectedList.Contains(data);
            var button = selected ? SelectedButtonInfo : NotSelectedButtonInfo;

            System.Diagnostics.Debug.Assert(button != null);

            var content = new GUIContent("", null, button.ToolTipIdentifier);

            if (GUILayout.Button(content, button.Style))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                if (selected)
                {
                    _selectedList.Remove(data);
                }
                else
                {
                    _selectedList.Add(data);
                }
            }
        }

        public event EventHandler<ClickEventArgs> Click = (s, e) => { };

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
