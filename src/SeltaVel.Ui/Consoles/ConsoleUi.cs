/*
 * Hosts a list of console windows for one focus object and carries them through the GUI lifecycle.
 * Activation calls TriggerRebuild, which builds the main window, runs the extra builders on it,
 * then builds every screen. Each OnGui draws the windows and, when a real-time ticker fires, does
 * a full or a screen-only rebuild.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Widgets;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    public abstract class ConsoleUi<I> : ThrowAwayObjectGui<I>, IConsoleWindowToGoverningUi, IConsoleUi
        where I: class
    {
        /// <summary>
        /// Order matters: GetRects and SetRects pair rects with windows by index, and the focus
        /// methods treat the last entry as the newest window.
        /// </summary>
        public List<ConsoleWindow> Windows { get; set; } = new List<ConsoleWindow>();
        /// <summary>
        /// Registered through AddExtraBuilder; each one runs again on every rebuild, not once.
        /// </summary>
        private readonly List<System.Action<ConsoleWindow>> _builders = new List<System.Action<ConsoleWindow>>(); 
        protected Styles.SO_BuiltUi _s;
        private readonly ITicker _refreshTicker;
        private readonly ITicker _screenRefreshTicker;

        protected ConsoleUi(I focus)
        {
            _focus = focus;

            // Under unit tests styles are not loaded, so _s stays null.
            if (!Get.IsUnitTesting)
            {
                _s = Styles.ConsoleStyles.Instance.Styles;
            }

            _refreshTicker = new Ticker_RealTime(RefreshTime);

            _screenRefreshTicker = new Ticker_RealTime(ScreenRefreshTime);
        }

        protected ConsoleUi()
        {
            _s = Styles.ConsoleStyles.Instance.Styles;
            _refreshTicker = new Ticker_RealTime(RefreshTime);
            _screenRefreshTicker = new Ticker_RealTime(ScreenRefreshTime);
        }

        /// <summary>
        /// Subclasses override these two to set the periods of the full and screen-only rebuild
        /// tickers.
        /// </summary>
        protected virtual float RefreshTime => -1;

        protected virtual float ScreenRefreshTime => -1;

        public void AddExtraBuilder(System.Action<ConsoleWindow> action)
        {
            _builders.Add(action);
        }

        public override string GetDefaultName()
        {
            // Falls back to the base name when there are no windows or the first window's name is
            // null.
            return Windows.FirstOrDefault()?.Name ?? base.GetDefaultName();
        }

        public void TriggerRebuild()
        {
            // BuildInterface runs first so the extra builders receive the window it returns; the
            // base version returns null unless overridden.
            ConsoleWindow window = BuildInterface("");
            _builders.ForEach(t => t.Invoke(window));
            // Screens are built only after the extra builders have run.
            foreach (ConsoleWindow w in Windows)
            {
                w.AllScreens.ForEach(t => t.Build());
            }
        }

        protected virtual ConsoleWindow BuildInterface(string suggestedName = "")
        {
            return default;
        }

        public override void OnActivateGui()
        {
            if (Get.IsUnitTesting)
            {
                return;
            }

            TriggerRebuild();
        }

        public override void OnGui()
        {
            foreach (ConsoleWindow w in Windows)
            {
                w.OnGui();
            }

            // Tickers are checked after drawing, so a rebuild shows from the next OnGui; both
            // kinds can fire in the same call.
            if (_refreshTicker != null && _refreshTicker.CheckAndReset())
            {
                TriggerRebuild();
            }

            if (_screenRefreshTicker != null && _screenRefreshTicker.CheckAndReset())
            {
                TriggerScreenRebuild();
            }
        }

        public void TriggerScreenRebuild()
        {
            // Unlike TriggerRebuild, this skips BuildInterface and the extra builders; each screen
            // just clears and rebuilds itself.
            Windows.ForEach(t => t.AllScreens.ForEach(tt => tt.RebuildScreenOnly()));
        }

        public override void OnDeactivateGui()
        {
            base.OnDeactivateGui();

            // Keyboard and window focus are released only while in game.
            if (Get.IsInGame)
            {
                OnDeactivateChangeFocus();
            }

            foreach (ConsoleWindow w in Windows)
            {
                w.OnDeactivateGui();
            }
        }

        private void OnDeactivateChangeFocus()
        {
            GUI.FocusControl("");
            GUI.UnfocusWindow();
        }

        public override void LateUpdateWhenActive()
        {
            base.LateUpdateWhenActive();

            foreach (ConsoleWindow w in Windows)
            {
                w.LateUpdateWhenActive();
            }
        }

        public ConsoleWindow NewWindow(int id, string name, IRectangle rect)
        {
            // Ids stay unique: a matching id returns the existing window instead of adding
            // another.
            ConsoleWindow target = Windows.FirstOrDefault(t => t.Id == id);

            if (target == null)
            {
                ConsoleWindow newWindow = new ConsoleWindow(this, name, id);
                Windows.Add(newWindow);

                // The requested rect is applied first; a saved position keyed by the window hash
                // and current font size then overrides it when found.
                newWindow.SetSizeAndPosition(rect, true);
                int hash = newWindow.CalcWindowHash();
                {
                    if (ProfileManager.Instance.GetModule<MUiSizing>().GetPosition(new ScreenInfo(hash, ConsoleStyles.Instance.FontSize), out Vector4 position))
                    {
                        newWindow.SetSizeAndPosition(new StandardFractional(position.x, position.y, position.z, position.w), false);
                    }
                }
                return newWindow;
            }

            // A reused window keeps its rect but its screen is emptied for the caller to refill.
            target.Screen.ClearAndReset();
            return target;
        }

        public override List<Rect> GetRects()
        {
            List<Rect> rects = new List<Rect>();

            foreach (ConsoleWindow w in Windows)
            {
                rects.Add(w.GetRectRequired());
            }

            return rects;
        }

        public override void SetRects(List<Rect> rects)
        {
            // Expects rects in GetRects order; fewer rects than windows throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < Windows.Count; i++)
            {
                Windows[i].SetSizeAndPosition(new ScaledRectangle(rects[i]), false);
            }
        }

        public virtual void WindowClosed(ConsoleWindow window)
        {
            // Closing a main window, or the only one left, shuts the whole UI; otherwise only that
            // sub window goes and the newest remaining one gets text focus.
            if (!window.SubWindow || Windows.Count == 1)
            {
                DeactivateGui();
                return;
            }

            Windows.Remove(window);
            if (Windows.Count > 0)
            {
                Windows.Last().FocusOnTextWindow = true;
            }
        }

        public void CycleFocusFrom(ConsoleWindow lastFocus)
        {
            if (Windows.Count == 0)
            {
                return;
            }
            // If lastFocus is not found, index stays 0, so focus moves to the second window, or
            // the first when there is only one.
            int index = 0;
            for (int i = 0; i < Windows.Count; i++)
            {
                if (lastFocus == Windows[i])
                {
                    index = i;
                    break;
                }
            }

            // Wraps around: with 3 windows and lastFocus at index 2, (2 + 1) % 3 gives 0.
            index = (index + 1) % Windows.Count;
        
            GUI.FocusWindow(Windows[index].WindowId);
            GUI.FocusControl(Windows[index].ConsoleName);
        }

        public void FocusUs()
        {
            // Needs at least one window; an empty list throws here.
            GUI.FocusWindow(Windows[0].WindowId);
            GUI.FocusControl(Windows[0].ConsoleName);
        }

        protected override void OnRisenOutOfStack()
        {
            // Screens are told first, then the newest window takes text focus.
            Windows.ForEach(t => t.AllScreens.ForEach(tt => tt.OnRisenOutOfStack()));
            ConsoleWindow last = Windows.LastOrDefault();
            if (last != null)
            {
                last.FocusOnTextWindow = true;
            }
        }

        protected override void OnClosureOfOtherSimultaneousUi()
        {
            ConsoleWindow last = Windows.LastOrDefault();
            if (last != null)
            {
                last.FocusOnTextWindow = true;
            }
        }

        public override void SetGuiSettings()
        {
            GuiSettings.Use1280by800 = false;
        }
    }

}
