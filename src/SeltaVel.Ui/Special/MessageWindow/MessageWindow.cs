/*
 * Shows a list of messages as a strip of clickable buttons, in a row or a column, that scrolls
 * like a ticker when their total size is larger than the window. Display nests a moving area
 * inside a fixed area that clips it. On each repaint, ScrollTheWindow shifts the moving area. Once
 * the first message has scrolled fully out of view, it snaps the offset back to zero and moves
 * that message to the end of the list, so the strip loops. Clicks go to the clicked message, and a
 * hovered message's tooltip is handed to TipDisplayer.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Special.MessageWindow
{
    public class MessageWindow : IMessageWindow
    {
        private readonly SO_MessageWindow _style;
        /// <summary>
        /// The position comes from the constructor argument, but the constructor always recomputes
        /// the size from the message size and count.
        /// </summary>
        public Rect DisplayRectangle = new Rect(100, 100, 100, 100);
        /// <summary>
        /// Offset of the message strip relative to DisplayRectangle; its x or y goes negative while
        /// scrolling.
        /// </summary>
        public Rect MovingRectangle = new Rect(0, 0, 100, 100);


        public float MessageWidth;
        public float MessageHeight;
        public int MessagesToDisplay;
        public List<IMessage> Messages = new List<IMessage>();
        public bool HorizontalLayout;

        public MessageWindow( Rect displayRect, float messageWidth, float messageHeight, int messagesToDisplay,
            bool horizontalLayout )
        {
            this._style = R_Ui.SO_MessageWindow.Get();

            this.HorizontalLayout = horizontalLayout;
            this.MessageWidth = messageWidth;
            this.MessageHeight = messageHeight;
            this.MessagesToDisplay = messagesToDisplay;
            DisplayRectangle = displayRect;
            // Example: horizontal with messageWidth 150 and 4 messages gives a window 600 wide and
            // messageHeight tall; a vertical layout multiplies the height instead.
            if (horizontalLayout)
            {
                DisplayRectangle.width = messageWidth * messagesToDisplay;
                DisplayRectangle.height = messageHeight;
            }
            else
            {
                DisplayRectangle.height = messageHeight * messagesToDisplay;
                DisplayRectangle.width = messageWidth;
            }

            // The strip's area is padded 2000 beyond the visible window so messages that reach
            // past it are still laid out; the outer area clips them.
            MovingRectangle.width = DisplayRectangle.width + 2000;
            MovingRectangle.height = DisplayRectangle.height + 2000;

        }

        public void AddMessage(IMessage message)
        {
            Messages.Add(message);
        }

        public void Display()
        {
            GUILayout.BeginArea(DisplayRectangle);
            // Scrolling only advances on Repaint, so the offset moves once per frame rather than
            // once for each event IMGUI processes.
            if (Event.current.type == EventType.Repaint)
                ScrollTheWindow();
            GUILayout.BeginArea(MovingRectangle);
            {
                if (HorizontalLayout)
                {
                    GUILayout.BeginHorizontal(_style.STYLE_MessagingWindow_Panel);
                }
                else
                {
                    GUILayout.BeginVertical(_style.STYLE_MessagingWindow_Panel);
                }

                foreach (var message in Messages)
                {
                    if (GUILayout.Button(message.Content, _style.STYLE_MessagingWindow_Default))
                    {
                        // Mouse button 0 is a left click; any other button, including the middle
                        // one, goes to RightClick.
                        if (Event.current.button == 0)
                        {
                            message.LeftClick();
                        }
                        else
                        {
                            message.RightClick();
                        }
                    }

                    // GUI.tooltip holds the tooltip of the control under the mouse, so a match
                    // means this message is hovered.
                    if (GUI.tooltip == message.Content.tooltip)
                    {
                        TipDisplayer.Instance.SetTip(message.ToolTip);
                    }
                }

                if (HorizontalLayout)
                {
                    GUILayout.EndHorizontal();
                }
                else
                {
                    GUILayout.EndVertical();
                }
                GUILayout.FlexibleSpace();
            }

            GUILayout.EndArea();
            GUILayout.EndArea();
        }

        /// <summary>
        /// Sums WidthRequired (or HeightRequired) over all messages and scrolls only when the total
        /// exceeds the window size. With a non-negative window size, that also guarantees that
        /// Messages[0] below exists.
        /// </summary>
        private void ScrollTheWindow()
        {
            var requireRepoulate = false;
            var requireScrolling = false;

            if (HorizontalLayout)
            {
                if (Messages.Sum( 
                    t => t.WidthRequired) > DisplayRectangle.width)
                {
                    requireScrolling = true;
                }
            }
            else
            {
                if (Messages.Sum( t => t.HeightRequired ) > DisplayRectangle.height)
                {
                    requireScrolling = true;
                }
            }

            if (requireScrolling)
            {
                if (HorizontalLayout)
                {
                    // Moves left at 20 units per second; with a first message 100 wide, it takes 5
                    // seconds before the rotation below fires.
                    MovingRectangle.x -= Time.deltaTime*20;
                    if (MovingRectangle.x < -Messages[0].WidthRequired)
                    {
                        MovingRectangle.x = 0;
                        requireRepoulate = true;
                    }

                    MovingRectangle.y = 0;
                }
                else
                {
                    // Vertical strips move up at 10 units per second, half the horizontal speed.
                    MovingRectangle.y -= Time.deltaTime*10;
                    if (MovingRectangle.y < -Messages[0].HeightRequired)
                    {
                        MovingRectangle.y = 0;
                        requireRepoulate = true;
                    }

                    MovingRectangle.x = 0;
                }

                // Moving the head to the tail while the offset returns to zero keeps the view
                // roughly in place, since the next message now starts at the origin.
                if (requireRepoulate)
                {
                    Messages.Add(Messages[0]);
                    Messages.RemoveAt(0);
                }
            }
            else
            {
                // Content that fits is pinned at the origin.
                MovingRectangle.y = 0;
                MovingRectangle.x = 0;
            }
        }
    }
}
