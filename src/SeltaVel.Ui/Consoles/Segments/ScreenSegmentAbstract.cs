/*
 * Base class for console screen segments. It owns the ordered list of interpretters a segment
 * draws, the spacing around the segment and an optional visibility predicate. Callers enter
 * through UiEntryPoint, which adds the optional padding and hands the actual layout to the
 * subclass's UiEntry. UiEntryAfterArea is an optional second pass that does nothing unless
 * overridden.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System;
    using System.Collections.Generic;
    using SeltaVel.Ui.Consoles.Styles;
    using UnityEngine;

    public abstract class ScreenSegmentAbstract : IScreenSegment
    {
        public ConsoleUiScreen OurScreen;

        public string NameWhereApplicable { get; set; } = "";

        public ScreenSegmentAbstract(ConsoleUiScreen ourScreen)
        {
            this.BackgroundStyleWhereApplicable = GUIStyle.none;
            this.OurScreen = ourScreen;
            Interpretters = new List<IInterpretter>();
        }

        /// <summary>
        /// Appends to Interpretters only. Subclasses that also keep their own layout, such as lines
        /// or grid cells, override this so both stay in step.
        /// </summary>
        public virtual T AddInterpretter<T>(T newInterpretter) where T : IInterpretter
        {
            Interpretters.Add(newInterpretter);
            return newInterpretter;
        }

        /// <summary>
        /// Grid and column placement throw unless a subclass overrides them; ScreenSegmentTable
        /// overrides this row and column form.
        /// </summary>
        public virtual T AddInterpretter<T>(T newInterpretter, int row, int column) where T : IInterpretter
        {
            throw new NotImplementedException("Not implemented");
        }

        public virtual T AddInterpretter<T>(T newInterpretter, int column) where T : IInterpretter
        {
            throw new NotImplementedException("Not implemented");
        }

        public void UiEntryPoint(ScreenSegmentDisplayOptions options)
        {
            // Padding is emitted only for positive values, so zero adds nothing to the layout.
            if (SpaceAbove > 0) GUILayout.Space(SpaceAbove);
            UiEntry(options);
            if (SpaceBelow > 0) GUILayout.Space(SpaceBelow);
        }

        protected abstract void UiEntry(ScreenSegmentDisplayOptions options);


        public virtual void UiEntryAfterArea(ScreenSegmentDisplayOptions options)
        {
            // Optional
        }

        public float SpaceAbove { get; set; }
        public float SpaceBelow { get; set; }
        public GUIStyle BackgroundStyleWhereApplicable { get; set; }

        public ScreenSegmentAbstract SetConditionalDisplay(Func<bool> fnDisplayIfTrue)
        {
            _fnDisplayIfTrue = fnDisplayIfTrue;
            return this;
        }

        /// <summary>
        /// A null predicate counts as visible, so SetConditionalDisplay(null) shows the segment
        /// unconditionally.
        /// </summary>
        public bool ShouldIDisplay => (_fnDisplayIfTrue == null)
                                       || (_fnDisplayIfTrue.Invoke());

        public List<IInterpretter> Interpretters { get; private set; }
        public Func<bool> _fnDisplayIfTrue = () => true;
    }
}
