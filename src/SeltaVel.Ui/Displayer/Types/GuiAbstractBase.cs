/*
 * Shared base for GUIs that implements both the game-facing and the display-system interfaces.
 * Activation and deactivation requests are forwarded to the GuiDisplayer, and stack notifications
 * come back from it. Subclasses supply OnGui and SetGuiSettings and override the empty virtual
 * hooks they need. The constructor calls the virtual SetGuiSettings before any subclass
 * constructor body runs, so overrides cannot rely on fields set there.
 */
using SeltaVel.Core.Timing;
using SeltaVel.Ui.Displayer.Internal;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;


namespace SeltaVel.Ui.Displayer.Types
{
    public abstract class GuiAbstractBase : IGui_Game, IGui_GuiSystem
    {
        /// <summary>
        /// Static and loaded once in the static constructor, so every GUI shares the same
        /// localisation file.
        /// </summary>
        public static ILocFile _locFile;

        static GuiAbstractBase()
        {
            _locFile = Loc.GetFile("UI_Displayer_GUIAbstractBase");
        }

        protected GuiAbstractBase()
        {
            GuiSettings = new GuiSettings();
            SetGuiSettings();
        }

        public GuiSettings GuiSettings { get; protected set; }

        public virtual bool IsThisYourSubject(object subject)
        {
            return false;
        }

        /// <summary>
        /// Built on the first GetUiDef call and reused afterwards. Its key comes from this
        /// instance's GetHashCode.
        /// </summary>
        UiDef UiDefCache;

        /// <summary>
        /// Both flags ask the displayer singleton on each read rather than storing the state here.
        /// </summary>
        public bool MenuActive => GuiDisplayer.GetSingleton().IsShowing(this);
        public bool MenuActiveOrInStack => GuiDisplayer.GetSingleton().IsShowingOrInStack(this);

        public virtual void OnActivateGui()
        {
        }

        public virtual void OnDeactivateGui()
        {
        }

        public virtual UiDef GetUiDef()
        {
            if (UiDefCache == null)
                UiDefCache = new UiDef(GetHashCode().ToString(), new System.Guid("c08c87e4-99c3-494a-a728-a956fdfe2afe"), new ToolTip(_locFile.Format("String_Code_Tip", "<<{0}>>- this UI does not have a special description written for it.", GetDefaultName()),200));
            return UiDefCache;
        }

        public virtual string GetDefaultName() => GetType().Name;

        public virtual bool StillHasAValidSubject() => true;

        public float _activationTime;
        /// <summary>
        /// Measured against the live real-time clock from the moment the last activate call was
        /// made.
        /// </summary>
        public float TimeSinceActivation => Time.realtimeSinceStartup - _activationTime;

        public bool ActivateGui(GuiActivateType type = GuiActivateType.Standard)
        {
            // The time is recorded before the request, so it is updated even when activation is
            // refused.
            _activationTime = GameTimer.Instance.RealTimeSinceStartUpCache;
            return GuiDisplayer.GetInternal().ActivateUi(this, type);
        }

        public bool ActivateGuiToggle(GuiActivateType activateType, GuiActivateToggleType toggleType)
        {
            _activationTime = GameTimer.Instance.RealTimeSinceStartUpCache;
            return GuiDisplayer.GetInternal().ActivateUiToggle(this, activateType, toggleType);
        }


        public bool DeactivateGui(GuiDeactivateType type = GuiDeactivateType.Standard)
        {
            var deactivated = GuiDisplayer.GetInternal().DeactivateUi(this);
            if (deactivated)
            {
                // The main-menu event is raised only if the displayer actually deactivated this
                // GUI.
                if (type == GuiDeactivateType.MainMenu)
                    new GameEvents().__GameMenuDesired();
            }
            return deactivated;
        }

        public virtual bool OnBeforeWindowClose()
        {
            return true;
        }

        public virtual void EscapePressed()
        {
            // Escape closes the GUI only when OnBeforeWindowClose agrees, which it does by
            // default.
            if (OnBeforeWindowClose()) DeactivateGui(GuiDeactivateType.Standard);
        }

        public virtual void FixedUpdateWhenActive(ITimeStep t)
        {
        }

        public virtual void UpdateWhenActive(ITimeStep t)
        {
        }

        public virtual void LateUpdateWhenActive()
        {
        }

        public bool ToggleGui()
        {
            // Returns the state the toggle asked for, not whether the displayer accepted the
            // request.
            if (MenuActive)
            {
                DeactivateGui();
                return false;
            }
            else
            {
                ActivateGui();
                return true;
            }
        }

        void IGui_GuiSystem.FallenIntoStack()
        {
            // The in-stack flag makes repeated notifications no-ops, so OnFallenIntoStack runs
            // once each time the GUI is covered.
            if (!taggedAsInStack)
            {
                taggedAsInStack = true;
                OnFallenIntoStack();
            }
        }

        void IGui_GuiSystem.RisenOutOfStack()
        {
            // The hook runs only if the GUI was marked as covered. This makes GuiStore's broad
            // RisenOutOfStack calls harmless.
            if (taggedAsInStack)
            {
                taggedAsInStack = false;
                OnRisenOutOfStack();
            }
        }

        void IGui_GuiSystem.ClosureOfOtherSimultaneousUi()
        {
            // Forwarded every time, with no flag guarding it.
            OnClosureOfOtherSimultaneousUi();
        }

        protected virtual void OnFallenIntoStack()
        {
        }

        protected virtual void OnRisenOutOfStack()
        {
        }

        protected virtual void OnClosureOfOtherSimultaneousUi()
        {
        }

        public virtual bool ReturnTrueIfNeedsDeactivating()
        {
            return false;
        }

        public virtual System.Collections.Generic.List<Rect> GetRects()
        {
            // A new empty list by default.
            return new System.Collections.Generic.List<Rect>();
        }

        public virtual void SetRects(System.Collections.Generic.List<Rect> rects)
        {
        }

        public abstract void OnGui();

        bool taggedAsInStack = false;

        public abstract void SetGuiSettings();
    }
}
