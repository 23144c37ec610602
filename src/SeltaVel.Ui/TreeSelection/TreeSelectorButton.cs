/*
 * Draws an icon-only immediate-mode GUI button for one tree row unless ShowCondition rejects the
 * item and its source; a click plays a beep and hands both to fnOnClick.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    public class TreeSelectorButton<TData, TDataSource> : ITreeSelectorAction<TData, TDataSource> where TData : class
    {
        public ButtonInfo ButtonInfo { get; set; }
        public Action<TData, TDataSource> fnOnClick;
        public Func<TData, TDataSource, bool> ShowCondition { get; set; }

        public void OnGui(TData dataIn) { }

        public void OnInlineGui(TData data, TDataSource source)
        {
            if (ShowCondition != null && !ShowCondition(data, source)) return;

            // The label is empty, so the style supplies the look; the identifier set as tooltip is
            // what Unity echoes back in GUI.tooltip while this button is hovered.
            var content = new GUIContent("", null, ButtonInfo.ToolTipIdentifier);

            if (GUILayout.Button(content, ButtonInfo.Style))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                fnOnClick(data, source);
            }

            if (GUI.tooltip == ButtonInfo.ToolTipIdentifier)
            {
                TipDisplayer.Instance.SetTip(new ToolTip(ButtonInfo.Tooltip, 200f));
            }
        }
    }
}
