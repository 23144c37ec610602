/*
 * A throwaway GUI that wraps a caller's drawing delegate in a fixed 800×600 window at 240,100 with
 * a scroll view. The scroll offset persists between frames. The close button plays a beep and
 * deactivates the GUI.
 */
using System;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Layouts;
using UnityEngine;

namespace SeltaVel.Ui.Displayer.Types
{
    public class MakeshiftThrowAwayGui : ThrowAwayGui
    {
        readonly Action _onGui;

        public MakeshiftThrowAwayGui(Action onGui)
        {
            _onGui = onGui;
        }

        public override void SetGuiSettings()
        {
        }

        Vector2 _scroll;

        public override void OnGui()
        {
            GUILayout.BeginArea(new Rect(240, 100, 800, 600), GUI.skin.window);
            _scroll = GUILayout.BeginScrollView(_scroll);

            _onGui();

            // The scroll view is closed before the close button is drawn, so the button stays
            // outside the scrolled content.
            GUILayout.EndScrollView();

            if (GuiCommon.DisplayCloseButton(800))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                DeactivateGui();
            }

            GUILayout.EndArea();
        }
    }
}
