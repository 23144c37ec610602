/*
 * Immediate-mode drop-down that, on each List call, finds which item matches the target object and
 * draws a button showing it. When open, it also draws a one-column grid of all items, and picking
 * one runs that item's SelectFn. The open menu is tracked in a static field shared by every menu
 * of the same T, so opening one closes the others. isVisible is read back from that field only at
 * the end of List, so the list appears on the following call.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Layouts.DropDowns
{
    /// <summary>
    /// One entry: SelectFn applies it to the target object, and IsSelectedFunction reports whether
    /// the target already holds it.
    /// </summary>
    public class DropDownMenuItem<T>
    {
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public Action<T> SelectFn { get; set; }
        public Func<T, bool> IsSelectedFunction { get; set; }

        public GUIContent GetGuiContent()
        {
            // Name doubles as the Unity tooltip, so GUI.tooltip equal to Name marks this entry as
            // hovered; the ToolTip text is shown separately through TipDisplayer.
            return new GUIContent(Name, Name);
        }
    }

    public class DropDownMenu<T>
    {
        public GUIStyle BoxStyle { get; set; }
        public GUIStyle ListStyle { get; set; }

        private int selectedItemIndex = 0;
        private bool isVisible = false;
        private bool isClicked = false;
        /// <summary>
        /// Static per closed generic type, so DropDownMenu&lt;int&gt; and
        /// DropDownMenu&lt;string&gt; each keep their own open menu.
        /// </summary>
        private static DropDownMenu<T> current;

        private Vector2 _scrollPosition = new Vector2(0, 0);

        public DropDownMenu(GUIStyle boxStyle, GUIStyle listStyle)
        {
            BoxStyle = boxStyle;
            ListStyle = listStyle;
        }

        public DropDownMenu()
        {
            BoxStyle = R_Ui.SO_DropDownMenu.Get().STYLE_DropDownBox;
            ListStyle = R_Ui.SO_DropDownMenu.Get().STYLE_DropDownList;
        }

        public DropDownMenuItem<T>[] Items { get; set; }

        /// <summary>
        /// Stores the given array itself and replaces null entries in it with a placeholder that
        /// never reports selected and does nothing when chosen.
        /// </summary>
        public void SetItems(DropDownMenuItem<T>[] items)
        {
            Items = items;
            for (var i = 0; i < Items.Length; i++)
            {
                if (Items[i] == null)
                {
                    Items[i] = new DropDownMenuItem<T>()
                    {
                        Name = "No entry",
                        ToolTip = "No entry",
                        SelectFn = t => { },
                        IsSelectedFunction = t => false
                    };
                }
            }
        }

        private GUIContent[] ItemGuiContents()
        {
            GUIContent[] rtn = new GUIContent[Items.Length];
            for (var i = 0; i < Items.Length; i++)
            {
                rtn[i] = Items[i].GetGuiContent();
            }

            return rtn;
        }

        public void List(T ThingToActOn, bool useAScrollView = true)
        {
            if (Items is null || Items.Length == 0) return;

            // The first item whose IsSelectedFunction returns true wins. If none does, index 0 is
            // shown and its SelectFn is applied to the target, so the target matches what the
            // button displays.
            selectedItemIndex = -1;
            for (var i = 0; i < Items.Length; i++)
            {
                var item = Items[i];
                if (item.IsSelectedFunction(ThingToActOn))
                {
                    selectedItemIndex = i;
                    break;
                }
            }

            if (selectedItemIndex == -1)
            {
                selectedItemIndex = Mathf.Clamp(selectedItemIndex, 0, Items.Length - 1);
                Items[selectedItemIndex].SelectFn(ThingToActOn);
            }

            if (Items.Length == 0) return;

            if (GUILayout.Button((Items[selectedItemIndex].GetGuiContent()), BoxStyle))
            {
                // The first click makes this menu the open one; a further click only clears
                // isClicked.
                if (!isClicked)
                {
                    isClicked = true;
                    current = this;
                }
                else
                {
                    isClicked = false;
                }
            }

            if (GUI.tooltip == Items[selectedItemIndex].Name)
            {
                if (!string.IsNullOrEmpty(Items[selectedItemIndex].ToolTip))
                    TipDisplayer.Instance.SetTip(new ToolTip(Items[selectedItemIndex].ToolTip)
                        { TipWidth = new ScaledSizing(300) });
            }

            if (isVisible)
            {
                GUILayout.BeginVertical(ListStyle);
                if (useAScrollView) _scrollPosition = GUILayout.BeginScrollView(_scrollPosition, ListStyle);
                // GUI.changed is saved and cleared so that only a click in the grid is detected
                // below. It is then ORed back in, so outer code still sees earlier changes.
                var changedBefore = GUI.changed;
                GUI.changed = false;
                selectedItemIndex = GUILayout.SelectionGrid(selectedItemIndex, ItemGuiContents(), 1, BoxStyle);
                if (useAScrollView) GUILayout.EndScrollView();
                GUILayout.EndVertical();

                foreach (var item in Items)
                {
                    if (GUI.tooltip == item.Name)
                    {
                        if (!string.IsNullOrEmpty(item.ToolTip))
                            TipDisplayer.Instance.SetTip(new ToolTip(item.ToolTip)
                                { TipWidth = new ScaledSizing(300) });
                    }
                }

                if (GUI.changed)
                {
                    Items[selectedItemIndex].SelectFn(ThingToActOn);
                    current = null;
                }

                GUI.changed |= changedBefore;
            }

            // If another menu has taken current, or a pick has cleared it, this menu closes here.
            if (current == this)
            {
                isVisible = true;
            }
            else
            {
                isVisible = false;
                isClicked = false;
            }
        }
    }
}
