/*
 * Draws a drop-down menu bound to one subject. The menu asks isSelected about each entry and
 * passes the chosen entry, together with the subject, to select. The element takes no part in
 * typed input: its key string is empty and key processing reports no match. When the menu is
 * closed and the tutorial is targeting this element's tooltip code, the tutorial highlights the
 * drop-down's rectangle.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public class DropDown<T, TDrop> : SubjectiveAbstract<T>
    {
        private readonly DropDownMenuAlt<TDrop> _menu;

        private readonly Func<T, TDrop, bool> _isSelected;

        private readonly Action<T, TDrop> _select;

        public DropDown(T subject, DropDownMenuAlt<TDrop> menu, Func<T, TDrop, bool> isSelected,
            Action<T, TDrop> select) :
            base (subject, M.m<T>(""), M.m<T>(new ToolTip("tip", 200)), null)
        {
            _menu = menu;
            _isSelected = isSelected;
            _select = select;
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // Both lambdas read Subject at the moment they are called.
            _menu.List(thing => _isSelected(Subject, thing), thing => _select(Subject, thing), GetOptions());

            // GetLastRect returns the rect of the most recent layout control, so the highlight has
            // to stay directly after List to land on the drop-down itself.
            if (!_menu.isVisible)
            {
                if (TutorialSettings.CheckThis.ThisObject_NotByReference(ToolTipCode))
                {
                    TutorialSettings.Highlight.ThisRect(GUILayoutUtility.GetLastRect());
                }
            }
        }
    }
}
