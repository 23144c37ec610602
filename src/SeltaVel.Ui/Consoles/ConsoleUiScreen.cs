/*
 * Holds one console screen: an ordered list of segments plus loose hidden interpretters, flattened
 * into the Interpretters list. Segments enter through AddSegment, whose insert cursor lets a Build
 * override place them in sequence, and each change marks the screen dirty. ProcessIfDirty then
 * rebuilds Interpretters from the segments, the hidden ones and, for a main window, a close
 * command. RebuildScreenOnly empties everything and calls Build again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Widgets;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interfaces;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;
using UnityEngine;
using Blank = SeltaVel.Ui.Consoles.Interpretters.Blank;



namespace SeltaVel.Ui.Consoles
{
    public class ConsoleUiScreen
    {
        /// <summary>
        /// Loaded once by the static constructor and shared by all screens for localized text.
        /// </summary>
        public static ILocFile _locFile;

        static ConsoleUiScreen()
        {
            _locFile = Localisation.Loc.GetFile("UI_Consoles_Screen");
        }


        /// <summary>
        /// Subclasses fill the screen here; RebuildScreenOnly calls it right after clearing, so it
        /// must add everything again.
        /// </summary>
        public virtual void Build() { }
        public virtual void OnDeactivateGui()
        {
            // The base property returns null, so nothing runs unless a subclass supplies a
            // handler.
            OnDeselectTab?.Invoke(OnDeselectTabSource.DeactivateGui);
        }
        public virtual void LateUpdateWhenActive() { }

        public virtual Content Name { get; set; }
        public virtual System.Action OnSelectTab { get; }
        public virtual System.Action<OnDeselectTabSource> OnDeselectTab { get; }

        public List<IScreenSegment> Segments = new List<IScreenSegment>();

        public ConsoleWindow Window { get; private set; }
        public List<IInterpretter> Interpretters { get; private set; }
        /// <summary>
        /// Added to Interpretters by ProcessIfDirty without belonging to any segment.
        /// </summary>
        public List<IInterpretter> HiddenInterpretters = new List<IInterpretter>();
        /// <summary>
        /// Kept out of Interpretters; only AllInterpretters includes them.
        /// </summary>
        public List<IInterpretter> ListeningInterpretters = new List<IInterpretter>();
        /// <summary>
        /// Starts true so the first ProcessIfDirty builds the list.
        /// </summary>
        private bool _dirty = true;

        public ConsoleUiScreen(ConsoleWindow window)
        {
            Name = new Content(_locFile.Get("Section_UnnamedPanel", "Unnamed panel", true), new ToolTip(_locFile.Get("Section_UnnamedPanel_Tip", "Override Name to change this", true), 200), "unnamed");
            Window = window;
            Interpretters = new List<IInterpretter>();
        }

        public List<IInterpretter> AllInterpretters()
        {
            // A new list each call, Interpretters followed by ListeningInterpretters, so callers
            // can change it freely.
            var all = new List<IInterpretter>(Interpretters);
            all.AddRange(ListeningInterpretters);
            return all;
        }

        public void ClearAndReset()
        {
            // Resetting the cursor sends the next OnCursor segment to the front.
            _segmentInsertIndex = 0;
            Segments.Clear();
            Interpretters.Clear();
            ListeningInterpretters.Clear();
            HiddenInterpretters.Clear();
            _dirty = true;
        }

        public IInterpretter AddHiddenInterpretter(IInterpretter newInterpretter)
        {
            HiddenInterpretters.Add(newInterpretter);
            _dirty = true;

            return newInterpretter;
        }

        public void TriggerRebuild()
        {
            Window._governingUi.TriggerRebuild();
        }

        public void TriggerScreenRebuild()
        {
            Window._governingUi.TriggerScreenRebuild();
        }

        public virtual bool DisableTabChangeHotKeys => false;

        /// <summary>
        /// Where the next OnCursor segment goes; it advances after each insert so segments keep the
        /// order they were added in.
        /// </summary>
        private int _segmentInsertIndex = 0;
        public T AddSegment<T>(T segment, InsertPosition pos = InsertPosition.OnCursor) where T : IScreenSegment
        {
            // Example with [A, B] and cursor 2: End appends C giving [A, B, C], cursor 2; OnCursor
            // inserts D at 2, cursor 3; Begining inserts X at 0 and bumps the cursor to 4 so it
            // still follows D; ZeroCursor inserts at 0, cursor 1.
            if (pos == InsertPosition.End)
                Segments.Add(segment);
            else if (pos == InsertPosition.OnCursor)
                Segments.Insert(_segmentInsertIndex++, segment);
            else if (pos == InsertPosition.ZeroCursor)
            {
                _segmentInsertIndex = 0;
                Segments.Insert(_segmentInsertIndex++, segment);
            }
            else if (pos == InsertPosition.Begining)
            {
                Segments.Insert(0, segment);
                _segmentInsertIndex++;
            }

            // Set even for an unmatched position, where nothing is inserted.
            _dirty = true;
            return segment;
        }

        public void ProcessIfDirty()
        {
            if (_dirty)
            {
                // A new list rather than a clear, so a list read from Interpretters earlier keeps
                // its contents.
                Interpretters = new List<IInterpretter>();
                Interpretters.AddRange(HiddenInterpretters);
                // Segment interpretters go in front of the hidden ones, in segment order.
                Interpretters.InsertRange(0, Segments.SelectMany(t => t.Interpretters));

                // Sub windows get no close command here.
                if (!Window.SubWindow)
                {
                    Interpretters.Add(new Hidden(M.m(_locFile.Get("Button_Close", "Close the window", true)), () => Window.CloseWindow(), M.m(new ToolTip(_locFile.Get("Button_Close_Tip", "Close this window", true), 200)), new string[] { "close" }));
                }

                _dirty = false;
            }
        }

        public ScreenSegmentStandard CreateStandardSegment(InsertPosition pos = InsertPosition.OnCursor)
        {
            return AddSegment(new ScreenSegmentStandard(this), pos);
        }

        public ScreenSegmentStandard CreateSpace(int spaceOrFlexible0 = 0)
        {
            var seg = CreateStandardSegment();
            seg.AddInterpretter(new Blank(spaceOrFlexible0));
            return seg;
        }

        public ScreenSegmentBackgroundImage AddBackgroundImage()
        {
            return AddSegment(new ScreenSegmentBackgroundImage(this));
        }

        public ScreenSegmentNewlineWhenYouWantIt CreateNewLineWhenYouWantItSegment()
        {
            return AddSegment(new ScreenSegmentNewlineWhenYouWantIt(this));
        }

        public ScreenSegmentStandardHorizontal CreateStandardHorizontalSegment()
        {
            return AddSegment(new ScreenSegmentStandardHorizontal(this));
        }

        public void CreateColumnBegin()
        {
            AddSegment(new ScreenSegmentColumnBegin(this));
        }

        public void CreateColumnEnd()
        {
            AddSegment(new ScreenSegmentColumnEnd(this));
        }

        public ScreenSegmentTable CreateTableSegment(int cols, int maxRows)
        {
            return AddSegment(new ScreenSegmentTable(this, cols, maxRows));
        }

        public ScreenSegmentTableOfIcons CreateIconSelectorTableSegment(int cols, int maxRows, List<IUiElement> list, System.Func<IUiElement, bool> fnSelect, System.Func<IUiElement, bool> fnIsSelected, Action<IUiElement> fnApply)
        {
            return AddSegment(new ScreenSegmentTableOfIcons(this, cols, maxRows, list, fnSelect, fnIsSelected, fnApply));
        }

        public ScreenSegmentCrammed CreateCrammedSegment()
        {
            return AddSegment(new ScreenSegmentCrammed(this));
        }


        public ScreenSegmentTabs CreateTabsSegment()
        {
            return AddSegment(new ScreenSegmentTabs(this));
        }

        public ScreenSegmentGraph CreateGraphSegment(Vector2 xlims, Vector2 ylims)
        {
            return AddSegment(new ScreenSegmentGraph(this, xlims, ylims));
        }

        public ScreenSegmentHeader CreateHeader(string name, ToolTip tip = null, InsertPosition pos = InsertPosition.OnCursor)
        {
            return AddSegment(new ScreenSegmentHeader(this, name, tip), pos);
        }

        public void RebuildScreenOnly()
        {
            ClearAndReset();
            Build();
        }

        public virtual void OnGui()
        {
        }

        public virtual void OnRisenOutOfStack()
        {
        }

        public virtual bool Visible => true;
    }
}
