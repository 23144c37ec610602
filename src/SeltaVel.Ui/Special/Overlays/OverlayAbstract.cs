/*
 * Base for a slide-out overlay at the right screen edge. A thin strip sits at the edge, and
 * hovering it grows the panel by 10 pixels per GUI pass, up to the style's pixel limit; the panel
 * shrinks by 5 once the pointer leaves. Subclasses supply DisplayContent, which is drawn above a
 * scrolling list of the shared console lines. Awake must run before OnGUI so the style asset is
 * loaded.
 */
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using UnityEngine;

namespace SeltaVel.Ui.Special.Overlays
{
    public abstract class OverlayAbstract : MonoBehaviour
    {
        /// <summary>
        /// Pixels the panel extends beyond _initialWidth; zero or less means it is collapsed.
        /// </summary>
        private int _mouseOver;
        private int _initialWidth = 10;

        protected SO_Overlay _s;
        private Vector2 _consoleScroll = new Vector2(0, 0);

        public void Awake()
        {
            _s = R_Ui.SO_Overlay.Get();
        }

        protected abstract void DisplayContent();

        public void OnGUI()
        {
            UiMatrix.Scale();
            GUI.skin = R_Ui.MainStyle.Get();
            GUI.depth = UiDepths.UiOverlay;

            if (!GuiDisplayer.GetSingleton().IsGUIAvoidingOverlay())
            {
                OnGui();
            }
        }

        private void OnGui()
        {
            if (_mouseOver <= 0)
            {
                // The collapsed strip carries the tooltip "overlay", so hovering it can be
                // detected by reading GUI.tooltip.
                GUILayout.BeginArea(new Rect(1280 - _initialWidth, 0, _initialWidth, 800), new GUIContent("", "overlay"), _s.STYLE_Waiting);
                GUILayout.EndArea();

                if (GUI.tooltip == "overlay")
                {
                    _mouseOver += 10;
                }

                return;
            }
            
            GUILayout.BeginArea(new Rect(1280 - _initialWidth - _mouseOver, 0, _initialWidth + _mouseOver, 800), new GUIContent("", "overlay"), _s.STYLE_Visible);

            // Content fades in as the panel extends; for example, 40 of 200 pixels gives alpha
            // 0.2.
            GUI.contentColor = new Color(1, 1, 1, _mouseOver / (float) _s.pixels);

            
            DisplayContent();
            
            GUILayout.Label("Console [Console.WriteToConsole(\"My String\")]", _s.STYLE_Header);
            _consoleScroll = GUILayout.BeginScrollView(_consoleScroll);

            foreach (var line in Console.StringsSentToConsole)
            {
                GUILayout.Label(line, _s.STYLE_Standard);
            }

            GUILayout.EndScrollView();

            GUI.contentColor = Color.white;


            // Caps the extension at the style's pixel limit.
            _mouseOver = Mathf.Min(_mouseOver, _s.pixels);

            GUILayout.EndArea();

            if (GUI.tooltip == "overlay")
            {
                _mouseOver += 10;
            }
            else
            {
                // Shrinks at half the growth rate; once the value reaches zero or less, the
                // collapsed branch runs again.
                _mouseOver -= 5;
            }
        }

    }
}
