/*
 * Captures the next key, mouse button or shift press made while the pointer is over its label, and
 * passes it with the subject to the action. Two counters, decremented on every Draw call, hold the
 * state. _tipOver keeps listening for a few calls after the pointer leaves. _ignoreShift blocks
 * shift reports for a while after a capture. Typed console input is never handled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SeltaVel.Core;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Unity;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;


namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public class SubjectiveKeyPressListener<I> : SubjectiveAbstract<I>
    {
        private int _tipOver;


        private readonly Action<I, KeyCode> _actionToDo = null;

        private int _ignoreShift = 0;


        public SubjectiveKeyPressListener(I subject, IVS<string, I> displayString, IVS<IToolTip, I> toolTip, Action<I, KeyCode> action) : base(subject, displayString, toolTip)
        {
            _actionToDo = action;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            styles.Display.DisplayText.Layout(GetDisplayString(), ToolTipCode);
            if (UnityEngine.GUI.tooltip == ToolTipCode)
            {
                // Hovering sets 4, which the decrement below makes 3; without hover it drops to 2,
                // 1, then 0, so listening covers the hovering call and two more.
                _tipOver = 4;
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
            _tipOver--;
            _ignoreShift--;
            if (_tipOver > 0)
            {
                UnityEngine.Event current = UnityEngine.Event.current;
                if (current.type == UnityEngine.EventType.KeyDown || current.type == UnityEngine.EventType.MouseDown)
                {
                    UnityEngine.KeyCode keyCode = current.keyCode;
                    // A KeyDown with no key code, or a MouseDown, is passed on as the mouse button
                    // mapped by UiHelp.EventMouseToKeyCode.
                    if (keyCode != UnityEngine.KeyCode.None)
                    {
                        // After a key or click, shift is ignored for 150 Draw calls, so holding it
                        // afterwards is not reported as a press.
                        _ignoreShift = 150;
                        _tipOver = 0;
                        _actionToDo.Invoke(Subject, keyCode);
                    }
                    else
                    {
                        _actionToDo.Invoke(Subject, UiHelp.EventMouseToKeyCode(current.button));
                        _ignoreShift = 150;
                        _tipOver = 0;
                    }
                }
                else if (current.shift && _ignoreShift <= 0)
                {
                    // Shift arrives only as a modifier flag, so Input.GetKey tells the two sides
                    // apart, with left as the fallback.
                    _ignoreShift = 20;
                    _tipOver = 0;
                    if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightShift))
                    {
                        _actionToDo.Invoke(Subject, UnityEngine.KeyCode.RightShift);
                    }
                    else
                    {
                        _actionToDo.Invoke(Subject, UnityEngine.KeyCode.LeftShift);
                    }
                }
                // An external press counts only if it was recorded in the current frame counter.
                // It is cleared after use, so only one listener receives it.
                if (OptionsListener.ExternalPress != KeyCode.None && OptionsListener.ExternalPressFrame ==
                    GameTimer.Instance.FrameCounterUpdate)
                {
                    _actionToDo.Invoke(Subject, OptionsListener.ExternalPress);
                    OptionsListener.ExternalPress = KeyCode.None;
                }
            }
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        /// <summary>
        /// Always returns false, so ProcessInput never matches typed text.
        /// </summary>
        protected override bool ProcessAParticularKey(string key, string input, bool apply, ref string outcome)
        {
            return false;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            outcome = "";
            return false;
        }
    }
}
