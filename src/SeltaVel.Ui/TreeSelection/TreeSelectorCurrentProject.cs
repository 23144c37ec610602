/*
 * Holds the look and tooltip of an icon button and draws a two-state button per tree row, choosing
 * ButtonInfoCurrent when IsCurrent says the item is current and ButtonInfo otherwise; a click
 * passes that state to fnOnClick so the handler can treat the current item differently.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    public class ButtonInfo
    {
        public Texture2D Image;
        public GUIStyle Style { get; set; }
        public string Tooltip { get; set; }
        public string ToolTipIdentifier { get; set; }
    }

    public class TreeSelectorCurrentProject <TData, TDataSource> : ITreeSelectorAction<TData, TDataSource> where TData : class
    {
        public ButtonInfo ButtonInfo { get; set; }
        public ButtonInfo ButtonInfoCurrent { get; set; }
        public Action<TData, TDataSource, bool> fnOnClick;

        public Func<TData, bool> IsCurrent { get; set; }

        public Func<TData, TDataSource, bool> ShowCondition { get; set; }

        public void OnGui(TData dataIn) { }

        public void OnInlineGui(TData data, TDataSource source)
        {
            if (ShowCondition != null && !ShowCondition(data, source)) return;
            
            // A missing IsCurrent counts as not current, because the lifted comparison null ==
            // true is false.
            var iscurrent = IsCurrent?.Invoke(data) == true;
            var button = iscurrent ? ButtonInfoCurrent : ButtonInfo;

            var content = new GUIContent("", null, button.ToolTipIdentifier);

            if (GUILayout.Button(content, button.Style))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                // iscurrent is the state the button was drawn with this frame, not a fresh check.
                fnOnClick(data, source, iscurrent);
            }

            if (GUI.tooltip == button.ToolTipIdentifier)
            {
                TipDisplayer.Instance.SetTip(new ToolTip(button.Tooltip, 200f));
            }
        }
    }
}
