/*
 * Called on each OnGUI event, it keeps only that event's key or mouse press, clearing both first
 * so a press is seen only in the pass it came in. Every check compares the stored press with a
 * wanted button or key and press type. Each event is stamped with the game timer's update frame
 * counter.
 */
using SeltaVel.Core.Timing;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Displayer.Event;
using UnityEngine;

namespace SeltaVel.Ui.Displayer
{
    /// <summary>
    /// The key or mouse event of the current OnGUI pass, taken before any control uses it, so that widgets
    /// drawn later in the pass still see the press (a slider drag, Return in a text box).
    /// </summary>
    public class UiEventWrapper
    {
        private OurKeyEvent _key;
        private OurMouseEvent _mouse;

        public void OnGui()
        {
            var e = UnityEngine.Event.current;
            var frame = GameTimer.Instance.FrameCounterUpdate;
            // Cleared so layout and repaint events do not repeat the previous press.
            _key = null;
            _mouse = null;
            if (e.type == EventType.KeyDown || e.type == EventType.KeyUp)
            {
                var focused = GUI.GetNameOfFocusedControl();
                // A key down while a named control has focus becomes DownInTextBox; key ups are
                // never split this way.
                var type = e.type == EventType.KeyUp ? KeyPressType.Up : string.IsNullOrEmpty(focused) ? KeyPressType.Down : KeyPressType.DownInTextBox;
                // Only one modifier is kept, with shift over control over alt, so shift plus
                // control is recorded as Shift.
                var mod = e.shift ? KeyMod.Shift : e.control ? KeyMod.Control : e.alt ? KeyMod.Alt : KeyMod.None;
                _key = new OurKeyEvent(type, e.keyCode, mod, focused, frame);
            }
            else if (e.type == EventType.MouseDown || e.type == EventType.MouseUp)
            {
                // Stored in screen coordinates so it can be compared with rects from
                // GetLastRectOnScreen.
                var position = GUIUtility.GUIToScreenPoint(e.mousePosition);
                // Unity's button number is shifted by one, so button 0 becomes the enum value 1.
                _mouse = new OurMouseEvent((MouseButton)(e.button + 1), e.type == EventType.MouseDown ? MousePressType.Down : MousePressType.Up, position, frame);
            }
        }

        public bool CheckMouse(MouseButton button, MousePressType type)
        {
            return _mouse != null && _mouse.Button == button && _mouse.PressType == type;
        }

        /// <summary>Whether the press happened inside a rect given in screen coordinates.</summary>
        public bool CheckMouseInRectTrustingUi(MouseButton button, MousePressType type, Rect rectOnScreen)
        {
            return CheckMouse(button, type) && RectContains(rectOnScreen) == RectContainsReturn.Yes;
        }

        private RectContainsReturn RectContains(Rect rectOnScreen)
        {
            // During the Layout event GUILayoutUtility.GetLastRect gives a 1 by 1 rect, so such a
            // rect cannot be tested. The trusting check then treats it as a miss.
            if (rectOnScreen.width <= 1f && rectOnScreen.height <= 1f)
            {
                return RectContainsReturn.Indeterminate;
            }

            // _mouse is only read after CheckMouse has succeeded, so callers must check that
            // first.
            return rectOnScreen.Contains(_mouse.ScreenPosition) ? RectContainsReturn.Yes : RectContainsReturn.No;
        }

        public bool CheckKeyPress(KeyCode key, KeyPressType type)
        {
            // Asking for Down also matches a press made inside a text box, but asking for
            // DownInTextBox needs focus.
            return _key != null && _key.KeyCode == key && (_key.PressType == type || (type == KeyPressType.Down && _key.PressType == KeyPressType.DownInTextBox));
        }

        public bool CheckKeyPressInTextBox(KeyCode key)
        {
            return _key != null && _key.KeyCode == key && _key.PressType == KeyPressType.DownInTextBox;
        }

        public bool CheckKeyPressInTextBox(KeyCode key, string focusedControlName)
        {
            return CheckKeyPressInTextBox(key) && _key.FocusedControlName == focusedControlName;
        }

        public bool CheckKeyPressInTextBox(KeyDef key, string focusedControlName)
        {
            // A definition with KeyMod.None accepts any modifier; any other must equal the single
            // recorded one.
            return CheckKeyPressInTextBox(key.Key, focusedControlName) && (key.Mod == KeyMod.None || key.Mod == _key.KeyMod);
        }
    }
}
