/*
 * Provides a search box that filters a list of items and draws a button for each match. Clicking a
 * match hands it to the select callback and records it in a recent-selection history. The source
 * list is fetched on the first draw and cached. The filtered list is recomputed only when the
 * search text changes, and an empty search shows the history instead. This control accepts no
 * console command.
 */
using System;
using System.Linq;
using SeltaVel.Ui.Consoles.Getters;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

// ReSharper disable once CheckNamespace

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices
{
    public class Searcher<T,TType> : SubjectiveAbstract<T>
    {

        IVS<string, TType> _typeToString;
        IVS<IToolTip, TType> _typeToToolTip;
        readonly IVS<List<TType>, T> _getList;
        Action<T, TType> _fnOnSelect;

        /// <summary>
        /// Caller-supplied test of one item against the search text; an item is shown when it
        /// returns true.
        /// </summary>
        readonly Func<TType, string, bool> _searchFilter;

        List<TType> _list;
        List<TType> _filteredList;

        string _searchString = "";

        /// <summary>
        /// Static, so the history is shared by every Searcher of the same closed generic type
        /// rather than kept per instance; the most recent selection comes first.
        /// </summary>
        static List<TType> _history = new List<TType>();

        public Searcher(
                T subject, 
                IVS<string, T> displayString,
                IVS<IToolTip, T> tooltip,
                IVS<List<TType>, T> getList,
                Func<TType, string, bool> fnSearchFilter,
                IVS<string, TType> typeToString,
                IVS<IToolTip, TType> typeToToolTip,
                Action<T, TType> fnOnSelect,
                params string[] keys
            )
            : base(subject, displayString, tooltip, keys)
        {
            _getList = getList;
            _searchFilter = fnSearchFilter;
            _typeToString = typeToString;
            _typeToToolTip = typeToToolTip;
            _fnOnSelect = fnOnSelect;

        }


        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            // Always returns false, so console input never matches this control.
            return false;
        }


        public override void Draw(SO_BuiltUi styles)
        {

            // The list is fetched from the subject only on the first draw, so items added to the
            // source later do not appear in this Searcher.
            if (_list == null)
            {
                _list = _getList.GetFromSubject(Subject);
                // Shows the history at first, because the search text starts empty.
                _filteredList = _history;
            }

            GUILayout.BeginHorizontal(styles.TextEdit.NameBoxPanel.Style);

            styles.TextEdit.NameBoxLeftHandSide.Layout(DisplayString.GetFromSubject(Subject), ToolTipCode, GetOptions());
            var old = _searchString;
            _searchString = styles.TextEdit.TextEnter.TextField(_searchString, GetOptions());

            GUILayout.EndHorizontal();

            // Filtering runs only on a frame where the text changed; on other frames the last
            // filtered list is reused.
            if (_searchString != old)
            {
                if (string.IsNullOrEmpty(_searchString))
                {
                    _filteredList = _history;
                }
                else
                {
                    // Each cached item is tested with the caller's filter against the current
                    // text, and the matches are stored as a new list.
                    _filteredList = _list.Where(t => _searchFilter(t, _searchString)).ToList();
                }
            }

            for (int i = 0; i < _filteredList.Count; i++)
            {
                var type = _filteredList[i];
                var label = _typeToString.GetFromSubject(type);
                var tip = _typeToToolTip.GetFromSubject(type);

                // Tooltip codes are "Terp" plus the row index, so they depend only on position and
                // are the same in every Searcher.
                var input = styles.Buttons.Button.LayoutButton(label, "Terp" + i);
                if (GUI.tooltip == "Terp" + i)
                {
                    TipDisplayer.Instance.SetTip(tip);
                }

                // Only a left click selects an item.
                if (input == InputType.LeftClick)
                {
                    _fnOnSelect(Subject, type);

                    // The selected item is put first, and Distinct keeps the first occurrence of
                    // each item, so it moves to the front without duplicates: history B, A plus A
                    // gives A, B. A new list is built rather than the old one edited, so the list
                    // being iterated is not changed during the loop.
                    _history = new[] {type}.Concat(_history).Distinct().ToList();
                }
            }

        }
    }
}
