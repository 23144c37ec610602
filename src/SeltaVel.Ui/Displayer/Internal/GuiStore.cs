/*
 * Keeps open GUIs as a stack of levels, where each level is a list of GUIs shown together and the
 * last level is the active one. AddRequest replaces the whole stack, pushes a new level, or joins
 * the current level, then calls OnActivateGui on the newcomer. Pushing tells the covered GUIs
 * FallenIntoStack. Each removal path calls OnDeactivateGui on every GUI it drops, and tells the
 * GUIs left on top RisenOutOfStack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Ui.Displayer.Types;
using UnityEngine;

namespace SeltaVel.Ui.Displayer.Internal
{
    public class UiStackLevel
    {
        public UiStackLevel(IGui_GuiSystem gui)
        {
            // Every level starts with exactly one GUI. AddRequest relies on this when it reads
            // Uis[0].
            Uis = new List<IGui_GuiSystem> { gui };
        }

        public List<IGui_GuiSystem> Uis { get; set; }

        public int UiCount => Uis.Count;

        public void RemoveBy(Func<IGui_GuiSystem, bool> fnSelect)
        {
            // Matching GUIs are deactivated before removal. The selection is copied with ToList
            // first, so the callbacks run over a snapshot.
            Uis.Where(fnSelect).ToList().ForEach(t => t.OnDeactivateGui());
            Uis.RemoveAll(t => fnSelect(t));
        }
    }

    public class GuiStore
    {
        readonly List<UiStackLevel> _stackLevels = new List<UiStackLevel>();

        public UiStackLevel ActiveStackLevel => _stackLevels.LastOrDefault();

        /// <summary>
        /// Returned when no level exists, so callers can iterate without a null check.
        /// </summary>
        List<IGui_GuiSystem> _emptyList = new List<IGui_GuiSystem>();

        public List<IGui_GuiSystem> UisOfActiveStackLevel =>
            ActiveStackLevel != null ? ActiveStackLevel.Uis : _emptyList;

        public IEnumerable<IGui_GuiSystem> AllUis => _stackLevels.SelectMany(t => t.Uis);

        public int AllUiCount => _stackLevels.Sum(t => t.UiCount);

        public void AddRequest(UiStackLevel newRequest, AddReplace type)
        {
            switch (type)
            {
                case AddReplace.Replace:
                    PopAll();
                    _stackLevels.Add(newRequest);
                    break;

                case AddReplace.Add:
                    // The covered GUIs are notified before the push. Once the new level is added,
                    // UisOfActiveStackLevel would return the new level instead.
                    UisOfActiveStackLevel.ForEach(t => t.FallenIntoStack());
                    _stackLevels.Add(newRequest);
                    break;

                case AddReplace.WithCurrent:

                    // Only the request's first GUI joins the existing top level. On an empty
                    // stack, the request itself becomes the first level.
                    var alreadyActive = _stackLevels.LastOrDefault();
                    if (alreadyActive == null)
                        _stackLevels.Add(newRequest);
                    else
                        alreadyActive.Uis.Add(newRequest.Uis[0]);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            // In every mode, only the request's first GUI receives OnActivateGui.
            newRequest.Uis[0].OnActivateGui();
        }

        public bool PopAll()
        {
            // Returns false when there are no GUIs, so callers can tell whether anything was
            // closed.
            if (AllUiCount > 0)
            {
                _stackLevels.ForEach(t => t.Uis.ForEach(tt => tt.OnDeactivateGui()));
                _stackLevels.Clear();
                return true;
            }
            return false;
        }

        public bool PopTop()
        {
            var top = _stackLevels.LastOrDefault();
            if (top != null)
            {
                // Iterates over a copy because List.ForEach throws if a deactivation callback
                // changes the level's list.
                new List<IGui_GuiSystem>(top.Uis).ForEach(tt => tt.OnDeactivateGui());
                _stackLevels.Remove(top);
                // After the removal, the level below becomes active. Its GUIs are told they are
                // back on top.
                UisOfActiveStackLevel.ForEach(t => t.RisenOutOfStack());
                return true;
            }
            return false;
        }

        public bool PopSelected(Func<IGui_GuiSystem, bool> fnSelect)
        {
            int countBefore = AllUiCount;

            _stackLevels.ForEach(t => t.RemoveBy(fnSelect));
            // Levels emptied by the selection are dropped, so ActiveStackLevel never points at an
            // empty level.
            _stackLevels.RemoveAll(t => t.UiCount == 0);

            // This runs even when the top level is unchanged. GuiAbstractBase's in-stack flag
            // makes it a no-op for GUIs that were never marked as covered.
            UisOfActiveStackLevel.ForEach(t => t.RisenOutOfStack());

            (UisOfActiveStackLevel.LastOrDefault())?.ClosureOfOtherSimultaneousUi();

            // True only when at least one GUI was actually removed.
            return AllUiCount < countBefore;
        }
    }
}
