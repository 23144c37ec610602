/*
 * Draws a button that must be clicked several times on the same item before it acts: the first
 * click arms it for that item, each further click steps through ConfirmButtons, and the click
 * after the last one raises Click and disarms. Only one item is armed at a time, held in _current,
 * with the enumerator marking the confirm step. Hovering another button disarms it. With two
 * confirm buttons an item takes three clicks: arm to confirm 0, step to confirm 1, then Click.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    public sealed class TreeSelectorConfirmedButtonAction<TData, TDataSource> : ITreeSelectorAction<TData, TDataSource>
        where TData : class
    {
        private TData _current;
        private IEnumerator<ButtonInfo> _currentEnumerator;

        public TreeSelectorConfirmedButtonAction()
        {
            ConfirmButtons = new Collection<ButtonInfo>();
        }

        public Collection<ButtonInfo> ConfirmButtons { get; set; }

        public ButtonInfo DefaultButton { get; set; }

        public Func<TData, bool> ShowCondition { get; set; }

        public void OnGui(TData data) { }

        public void OnInlineGui(TData data, TDataSource source)
        {
            if (ShowCondition != null && !ShowCondition(data)) return;

            // This is a reference comparison, since TData is only constrained to class; the armed
            // item draws its current confirm step and every other item draws DefaultButton.
            var current = data == _current;
            var button = current ? _currentEnumerator.Current : DefaultButton;
            System.Diagnostics.Debug.Assert(button != null);

            var content = new GUIContent("", null, button.ToolTipIdentifier);

            if (GUILayout.Button(content, button.Style))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                if (data != _current)
                {
                    _currentEnumerator = ConfirmButtons.GetEnumerator();
                    _currentEnumerator.MoveNext();
                    _current = data;
                    // Returning here skips the tooltip and disarm checks for this frame.
                    return;
                }

                if (_currentEnumerator.MoveNext()) return;
                Click(this, new ClickEventArgs(data));
                _current = null;
            }

            if (GUI.tooltip == button.ToolTipIdentifier)
            {
                TipDisplayer.Instance.SetTip(new ToolTip(button.Tooltip, 200f));
            }

            if (current && GUI.tooltip != "" && GUI.tooltip != button.ToolTipIdentifier)
            {
                _current = null;
            }
            else if (!current && GUI.tooltip == button.ToolTipIdentifier)
            {
                _current = null;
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
