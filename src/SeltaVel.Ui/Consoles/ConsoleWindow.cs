/*
 * Draws one console window through Unity's immediate-mode GUI each frame: the header, tab strip,
 * the selected screen's segments and a command prompt. OnGui places the window with GUI.Window,
 * and Unity calls back into DrawWindow for its contents. Moving the window through its header or
 * resizing it through its resizer corner clamps the rectangle and saves it as screen fractions in
 * the player's MUiSizing profile module. Text entered at the prompt goes to the selected screen's
 * interpreters, and the first one that accepts it ends the search. The window holds its screens,
 * and the governing UI decides focus cycling and whether closing goes ahead.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    /// <summary>
    /// One window of a console UI: a GUI.Window with a header that shows the title and drags the window, a close button,
    /// a tab strip over AllScreens, the selected screen's segments and a text prompt for the screen's commands.
    /// </summary>
    public class ConsoleWindow
    {
        public static ILocFile _locFile = Loc.GetFile("UI_Consoles_Window");

        /// <summary>
        /// Each new window takes the next number from 1000 upward, and that number serves as its
        /// GUI.Window id and in its prompt's control name.
        /// </summary>
        private static int _nextWindowId = 1000;

        public readonly IConsoleWindowToGoverningUi _governingUi;

        public int Id { get; }

        public string Name { get; set; }

        /// <summary>
        /// Unlike Id, which the caller passes in, this is unique per instance within the run.
        /// </summary>
        public int WindowId { get; } = _nextWindowId++;

        public string ConsoleName => "ConsoleInput" + WindowId;

        public ConsoleUiScreen Screen { get; set; }

        public List<ConsoleUiScreen> AllScreens { get; } = new List<ConsoleUiScreen>();

        public bool SubWindow { get; set; }

        public bool FocusOnTextWindow { get; set; } = true;

        public bool DisplayTextPrompt { get; set; } = true;

        public bool DisplayCloseButton { get; set; } = true;

        public bool DisplayStoreForLaterButton { get; set; }

        public BackgroundType BackgroundType { get; set; } = BackgroundType.Normal;

        public ISizing MinimumWindowWidth { get; set; } = new FractionalSizing(0.1f, Dimension.Width);

        public ISizing MinimumWindowHeight { get; set; } = new FractionalSizing(0.1f, Dimension.Height);

        private IRectangle _rect;
        private bool _showTabs;
        private bool _resizing;
        private string _input = "";
        private string _outcome = "";
        private Vector2 _scroll;
        /// <summary>
        /// A per-window tooltip marker, so only this window's close button can trigger the close
        /// tip.
        /// </summary>
        private readonly string _closeTipCode = System.Guid.NewGuid().ToString();

        public ConsoleWindow(IConsoleWindowToGoverningUi governingUi, string name, int id)
        {
            _governingUi = governingUi;
            Name = name;
            Id = id;
            // The window starts with one empty screen, already selected.
            Screen = new ConsoleUiScreen(this);
            AllScreens.Add(Screen);
        }

        public int CalcWindowHash()
        {
            // The hash is built from characters only, so the same governing UI type, Id and Name
            // always give the same value and reach the same saved position; renaming the window
            // changes it.
            var hash = 17;
            foreach (var c in _governingUi.GetType().FullName + "|" + Id + "|" + Name)
            {
                hash = hash * 31 + c;
            }

            return hash;
        }

        public void SetMultipleTabs(params ConsoleUiScreen[] screens)
        {
            // Null screens are dropped; if none remain the old Screen stays selected, and tabs are
            // shown even for a single screen.
            AllScreens.Clear();
            AllScreens.AddRange(screens.Where(t => t != null));
            Screen = AllScreens.FirstOrDefault() ?? Screen;
            _showTabs = true;
        }

        public ConsoleUiScreen EnsureThisScreen(ConsoleUiScreen screen)
        {
            // Adds the screen without selecting it; a screen already present is not added twice.
            if (!AllScreens.Contains(screen))
            {
                AllScreens.Add(screen);
            }

            return screen;
        }

        public void SelectTab(ConsoleUiScreen screen)
        {
            // Reselecting the current tab raises no events; otherwise the old screen hears its
            // deselection before the new one hears its selection.
            if (screen == Screen)
            {
                return;
            }

            Screen.OnDeselectTab?.Invoke(OnDeselectTabSource.SelectOtherTab);
            Screen = screen;
            Screen.OnSelectTab?.Invoke();
        }

        public void SetSizeAndPosition(IRectangle rect, bool isDefault)
        {
            // _rect must be set before OnGui or GetRectRequired run, since both read it unchecked.
            _rect = rect;
        }

        public Rect GetRectRequired()
        {
            var r = _rect.GetFullRequiredRectUnity();
            // Scales to a 1280 by 800 reference screen: on a 2560-wide screen an x of 640 becomes
            // 320.
            return new Rect(r.x * 1280f / UnityEngine.Screen.width, r.y * 800f / UnityEngine.Screen.height, r.width * 1280f / UnityEngine.Screen.width, r.height * 800f / UnityEngine.Screen.height);
        }

        public void CloseWindow()
        {
            // The governing UI may refuse, in which case the window stays open.
            if (_governingUi.OnBeforeWindowClose())
            {
                _governingUi.WindowClosed(this);
            }
        }

        public void OnDeactivateGui()
        {
            AllScreens.ForEach(t => t.OnDeactivateGui());
        }

        public void LateUpdateWhenActive()
        {
            AllScreens.ForEach(t => t.LateUpdateWhenActive());
        }

        private StylePlus WindowStyle(Styles.Built.M_Windows windows)
        {
            switch (BackgroundType)
            {
                case BackgroundType.Transparent:
                    return windows.ConsoleWindowTransparent;
                case BackgroundType.Opaque:
                case BackgroundType.Popup:
                    return windows.ConsoleWindowOpaque;
                default:
                    return windows.ConsoleWindow;
            }
        }

        public void OnGui()
        {
            var windows = ConsoleStyles.Instance.Styles.Windows;
            var rect = _rect.GetRectUnity();
            var moved = GUI.Window(WindowId, rect, DrawWindow, "", WindowStyle(windows).Style);
            // Only a change of position counts here; size changes come through Resizer.
            if (moved.position != rect.position)
            {
                _rect.PutOnScreen(moved, MinimumWindowWidth, MinimumWindowHeight);
                SavePosition();
            }

            var options = new ScreenSegmentDisplayOptions(ConsoleStyles.Instance.Styles, ContentRect(rect));
            // Segments get a second pass in screen coordinates, outside the window function.
            foreach (var segment in Screen.Segments.Where(t => t.ShouldIDisplay))
            {
                segment.UiEntryAfterArea(options);
            }

            Resizer(windows.Resizer);

            if (FocusOnTextWindow)
            {
                // Cleared at once so focus is taken only on the frame after the flag is set, not
                // every frame.
                FocusOnTextWindow = false;
                GUI.FocusWindow(WindowId);
                if (DisplayTextPrompt)
                {
                    GUI.FocusControl(ConsoleName);
                }
            }
        }

        private void Resizer(StylePlus style)
        {
            var resizer = _rect.GetResizerUnityRect();
            style.Rect(resizer, "");
            var e = Event.current;
            // A left press inside the resizer starts a resize that lasts across events until any
            // mouse release; e.Use stops other controls from taking the same press.
            if (e.type == EventType.MouseDown && e.button == 0 && resizer.Contains(e.mousePosition))
            {
                _resizing = true;
                e.Use();
            }
            else if (_resizing && e.type == EventType.MouseDrag)
            {
                // Each drag step clamps the new size to the minimum sizing and saves it, so
                // MUiSizing may write its file many times during one drag.
                _rect.SetByResizerRect(new Rect(resizer.x, e.mousePosition.y, e.mousePosition.x - resizer.x, resizer.height), MinimumWindowWidth, MinimumWindowHeight);
                SavePosition();
                e.Use();
            }
            else if (e.type == EventType.MouseUp)
            {
                _resizing = false;
            }
        }

        private void SavePosition()
        {
            var r = _rect.GetRectUnity();
            // Stored as fractions of the screen: x 320 on a 1280-wide screen is saved as 0.25. The
            // key also holds the font size, so each font size keeps its own positions.
            var position = new Vector4(r.x / UnityEngine.Screen.width, r.y / UnityEngine.Screen.height, r.width / UnityEngine.Screen.width, r.height / UnityEngine.Screen.height);
            ProfileManager.Instance.GetModule<MUiSizing>().SetPosition(new ScreenInfo(CalcWindowHash(), ConsoleStyles.Instance.FontSize), position);
        }

        /// <summary>The part of the window, on the screen, that the screen's segments fill: below the header, above the prompt.</summary>
        private Rect ContentRect(Rect window)
        {
            var windows = ConsoleStyles.Instance.Styles.Windows;
            var prompt = DisplayTextPrompt ? windows.ConsoleInputHeight : 0;
            // With a header of 30, a prompt of 25 and a window 400 high, the content is 345 high.
            return new Rect(window.x, window.y + windows.HeaderHeight, window.width, window.height - windows.HeaderHeight - prompt);
        }

        private void DrawWindow(int windowId)
        {
            var styles = ConsoleStyles.Instance.Styles;
            var windows = styles.Windows;
            var rect = _rect.GetRectUnity();
            var header = windows.HeaderHeight;

            var buttons = DisplayCloseButton ? 1 : 0;
            var headerRect = _rect.GetHeaderUnityRect(buttons);
            // Inside the window function drawing is relative to the window, so the header starts
            // at the origin.
            headerRect.position = Vector2.zero;
            windows.Header.Rect(headerRect, Name);
            // The close button is a header-high square at the right end of the header.
            if (DisplayCloseButton && windows.CloseButton.RectButton(new Rect(rect.width - header, 0, header, header), "X", _closeTipCode) != InputType.None)
            {
                CloseWindow();
            }

            // GUI.tooltip holds this marker only while the pointer is over this window's close
            // button.
            if (GUI.tooltip == _closeTipCode)
            {
                TipDisplayer.Instance.SetTip(new ToolTip(_locFile.Get("Button_Close_Tip", "Close this window", true)));
            }

            var content = ContentRect(rect);
            GUILayout.BeginArea(new Rect(0, header, content.width, content.height));
            if (_showTabs || AllScreens.Count > 1)
            {
                Tabs(styles);
            }

            // The screen is refreshed before its segments are laid out, so a dirty screen draws
            // its new content.
            Screen.ProcessIfDirty();
            // Made here, not once in OnGui: it sets the shared styles' MasterRect, and Unity may run window functions after OnGui.
            var options = new ScreenSegmentDisplayOptions(styles, content);
            _scroll = GUILayout.BeginScrollView(_scroll);
            // The loop runs over a copy of the segment list taken before drawing begins.
            foreach (var segment in Screen.Segments.Where(t => t.ShouldIDisplay).ToList())
            {
                segment.UiEntryPoint(options);
            }

            GUILayout.EndScrollView();
            GUILayout.EndArea();

            if (DisplayTextPrompt)
            {
                // The prompt sits directly below the content area.
                Prompt(windows, new Rect(0, header + content.height, rect.width, windows.ConsoleInputHeight));
            }

            // Called after the other controls, so the close button and tabs take their clicks
            // before dragging does.
            GUI.DragWindow(headerRect);
        }

        private void Tabs(SO_BuiltUi styles)
        {
            GUILayout.BeginHorizontal();
            // Hidden screens get no tab but stay in AllScreens.
            foreach (var screen in AllScreens.Where(t => t.Visible))
            {
                var style = screen == Screen ? styles.Tabs.TabButtonSelected : styles.Tabs.TabButton;
                if (style.LayoutButton(screen.Name.Display, screen.Name.TipCode) != InputType.None)
                {
                    SelectTab(screen);
                }

                if (GUI.tooltip == screen.Name.TipCode)
                {
                    TipDisplayer.Instance.SetTip(screen.Name.Tip);
                }
            }

            GUILayout.EndHorizontal();
        }

        private void Prompt(Styles.Built.M_Windows windows, Rect area)
        {
            var wrapper = GuiDisplayer.GetSingleton().EventWrapper;
            // Return and Tab are read before the text field is drawn; Tab hands focus to another
            // window through the governing UI.
            var enter = wrapper.CheckKeyPressInTextBox(KeyCode.Return, ConsoleName);
            if (wrapper.CheckKeyPressInTextBox(KeyCode.Tab, ConsoleName))
            {
                _governingUi.CycleFocusFrom(this);
            }

            GUILayout.BeginArea(area);
            GUILayout.BeginHorizontal();
            // This name is what OnGui's GUI.FocusControl targets.
            GUI.SetNextControlName(ConsoleName);
            _input = windows.Input.TextField(_input, GUILayout.MinWidth(area.width / 3));
            if (windows.ProcessButton.LayoutButton(_locFile.Get("Button_Process", ">", true)) != InputType.None || enter)
            {
                Process(_input);
            }

            windows.Outcome.Layout(_outcome);
            if (_input.Length > 0)
            {
                // Suggestions match the lowercased first word: typing "Set 5" lists the key
                // strings that begin with "set", two spaces apart.
                var word = _input.Split(' ')[0].ToLowerInvariant();
                windows.AvailableKeyCodes.Layout(string.Join("  ", Screen.AllInterpretters().SelectMany(t => t.GetKeyStrings()).Where(t => t.StartsWith(word))));
            }

            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }

        public void Process(string input)
        {
            Screen.ProcessIfDirty();
            var outcome = "";
            // Any stops at the first interpreter that accepts, so later ones never see the input;
            // on success the prompt is cleared, on failure the text stays for editing.
            if (Screen.AllInterpretters().Any(t => t.ProcessInput(input, true, ref outcome)))
            {
                _outcome = outcome;
                _input = "";
            }
            else
            {
                _outcome = _locFile.Format("Outcome_NotRecognised", "'{0}' is not a command here", input);
            }
        }
    }
}
