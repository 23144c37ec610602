/*
 * Base for modal popups built on the console UI; each one edits a Pop object that records when it
 * is finished. The first Display call triggers a rebuild, which runs the sealed BuildInterface to
 * create one centred popup window and lets the subclass fill it through AddContentToWindow. Every
 * call then draws via OnGui and returns the focus's Done flag, which GuiPopUp uses to dequeue the
 * popup. Closing the window counts as finishing only when the close button is shown.
 */
namespace SeltaVel.Ui.Special.PopUps.Internal
{
    using Displayer;
    using Tips;
    using Consoles;
    using Consoles.Styles;

    public abstract class AbstractPopup<T> : ConsoleUi<T>, IPopup where T : Pop
    {
        protected SO_BuiltUi Style;

        protected readonly string Title;

        public bool DarkenBackground
        {
            get;
            set;
        } = true;

        public bool PausePlay
        {
            get;
            set;
        } = true;

        public bool PausesNetPlay
        {
            get;
            set;
        } = false;
        
        private bool _once = false;

        protected AbstractPopup(string title, T focus) : base(focus)
        {
            Title = title;
            Style = ConsoleStyles.Instance.Styles;
        }


        public override void SetGuiSettings()
        {
            base.SetGuiSettings();
            GuiSettings.ApplyBlur = true;
        }

        protected IRectangle GetCentralRect( int width, int height )
        {
            // Centres on the point (640, 400); the default 400 by 260 gives a rectangle at (440,
            // 270), and odd sizes lose half a unit to integer division.
            return new ScaledRectangle( 640 - width / 2, 400 - height / 2, width, height );
        }

        protected virtual int Width
        {
            get
            {
                return 400;
            }
        }

        protected virtual int Height
        {
            get
            {
                return 260;
            }
        }

        public virtual bool DisplayCloseButton
        {
            get
            {
                return false;
            }
        }

        protected sealed override ConsoleWindow BuildInterface( string suggestedName = "" )
        {
            ConsoleWindow window = this.NewWindow( 0, Title, this.GetCentralRect( Width, Height ) );
            window.BackgroundType = BackgroundType.Popup;
            window.DisplayCloseButton = DisplayCloseButton;
            window.DisplayTextPrompt  = false;
            window.DisplayStoreForLaterButton = false;
            window.MinimumWindowHeight = new FractionalSizing(0.2f, Dimension.Height);
            
            AddContentToWindow( window );

            return window;
        }

        protected abstract void AddContentToWindow( ConsoleWindow window );

        public override void WindowClosed( ConsoleWindow window )
        {
            // When no close button is shown, closing the window leaves Done unchanged.
            if ( DisplayCloseButton )
                _focus.Done = true;
        }
        
        public bool Display()
        {
            if (!_once)
            {
                _once = true;
                TriggerRebuild();
            }

            OnGui();

            return _focus.Done;
        }
        
        /// <summary>
        /// The default never asks GuiPopUp to dequeue during Update.
        /// </summary>
        public virtual bool PopUpUpdate()
        {
            return false;
        }
    }
}
