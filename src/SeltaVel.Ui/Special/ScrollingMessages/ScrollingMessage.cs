/*
 * Runs a single lazily created ticker that shows queued messages one at a time, in arrival order.
 * Display is called each GUI pass: it takes the next message when none is current, slides the text
 * left by one unit per call, and drops the message once its text has passed. ClearAll empties the
 * queue and stops the current message.
 */
using System.Collections.Generic;
using SeltaVel.Core.Constants;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using UnityEngine;

namespace SeltaVel.Ui.Special.ScrollingMessages
{
    public class ScrollingMessage : IScrollingMessageDisplay
    {
        public static IScrollingMessageDisplay Instance => _instance ?? (_instance = new ScrollingMessage());

        private readonly SO_ScrollingMessage _s;

        private readonly List<ScrollMessage> _messageList = new List<ScrollMessage>();

        private ScrollMessage _currentMessage = null;
        private static ScrollingMessage _instance;

        void IScrollingMessageDisplay.ClearAll()
        {
            _messageList.Clear();
            _currentMessage = null;
        }

        private ScrollingMessage()
        {
            // Under unit tests no style asset is loaded, so _s stays null.
            if (!Get.IsUnitTesting)
            {
                _s = R_Ui.SO_ScrollingMessage.Get();
            }
        }

        void IScrollingMessageDisplay.Display()
        {
            if (!SelectMessage())
            {
                return;
            }

            UiMatrix.Scale();

            var contents = new GUIContent(_currentMessage.TextToDisplay);

            var textSize = _s.STYLE_Message.CalcSize(contents);

            var rect = _currentMessage.IsRectOverriden ? _currentMessage.OverridenRect : _s.R_DefaultRect;

            if (!_currentMessage.Started)
            {
                // A new message starts with Shift at minus the rect width, so the text begins at
                // the right edge and moves left into view.
                _currentMessage.Shift = -rect.width;
                _currentMessage.Started = true;
            }

            // Narrows the panel to end 5 units past the text's trailing edge. With width 400, text
            // width 300 and Shift -400, the width is min(400, 705) = 400; at Shift 100 it is 205.
            rect.width = Mathf.Min(rect.width, textSize.x - _currentMessage.Shift + 5);


            GUILayout.BeginArea(rect, _s.STYLE_Panel);

            GUI.Label(new Rect(-_currentMessage.Shift, 0, 1000, _s.Height), contents, _s.STYLE_Message);

            _currentMessage.Shift += 1;

            GUILayout.EndArea();

            // The message is finished once Shift exceeds the text width, meaning the text has
            // moved fully past the left edge; the next call picks up the next queued message.
            if (_currentMessage.Shift > textSize.x)
            {
                _currentMessage = null;
            }
        }

        void IScrollingMessageDisplay.AddMessage(ScrollMessage message)
        {
            _messageList.Add(message);
        }

        private bool SelectMessage()
        {
            if (_currentMessage == null)
            {
                if (_messageList.Count == 0)
                {
                    return false;
                }
                
                // Taking from the front of the list keeps arrival order.
                _currentMessage = _messageList[0];
                _messageList.RemoveAt(0);
            }

            return _currentMessage != null;
        }
    }
}
