/*
 * Wraps one built StylePlus and a single working copy of it. Changed reverts whatever changes were
 * last applied to the copy, applies the new ones and returns that same copy, so every caller
 * shares one object and each call undoes the previous caller's changes. HardCopy instead returns a
 * fresh copy each time. Revert reads from the original, so the original must stay unmodified.
 */
using SeltaVel.Ui.Consoles.Styles.Modifiers;

namespace SeltaVel.Ui.Consoles.Styles
{
    internal class UiStyleCache : IUiStyle
    {
        private readonly StylePlus _originalStyle;
        private readonly StylePlus _copyStyle;
        /// <summary>
        /// Changes currently applied to the working copy; there are at most four.
        /// </summary>
        private IStyleChange[] Changes = new IStyleChange[4];

        public UiStyleCache(StylePlus originalStyle)
        {
            _originalStyle = originalStyle;
            _copyStyle = new StylePlus(originalStyle);
        }

        public StylePlus Original()
        {
            return _originalStyle;
        }

        public StylePlus Changed(params IStyleChange[] newChanges)
        {
            // More than four changes throw; with none, the copy is only reverted to the original.
            if (newChanges.Length > 4)
            {
                throw new System.NotImplementedException("Up to four style change objects can be applied");
            }

            for (int i = 0; i < 4; i++)
            {
                if (Changes[i] != null)
                {
                    Changes[i].Revert(_originalStyle, _copyStyle);
                    Changes[i] = null;
                }
            }

            for (int i = 0; i < System.Math.Min(4, newChanges.Length); i++)
            {
                Changes[i] = newChanges[i];
                Changes[i].Change(_copyStyle);
            }


            return _copyStyle;
        }

        public StylePlus Changed(IStyleChange change)
        {
            for (int i = 0; i < 4; i++)
            {
                if (Changes[i] != null)
                {
                    Changes[i].Revert(_originalStyle, _copyStyle);
                    Changes[i] = null;
                }
            }

            // The change must not be null, since its Change is called at once.
            Changes[0] = change;
            Changes[0].Change(_copyStyle);

            return _copyStyle;
        }

        public StylePlus HardCopy()
        {
            return new StylePlus(_originalStyle);
        }

        public StylePlus HardCopy(IStyleChange change)
        {
            var copy = new StylePlus(_originalStyle);
            change.Change(copy);
            return copy;
        }

        public StylePlus HardCopy(params IStyleChange[] newChanges)
        {
            var copy = HardCopy();

            for (int i = 0; i < newChanges.Length; i++)
            {
                newChanges[i].Change(copy);
            }

            return copy;
        }
    }
}
