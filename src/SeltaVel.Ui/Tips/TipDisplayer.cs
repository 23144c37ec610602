/*
 * Shows one tooltip at a time, through a singleton. Controls call SetTip during Repaint while
 * GUI.tooltip is set. TooltipGUI then runs for every GUI event. On Repaint, UpdatePhase compares
 * the current tooltip string, either the override or GUI.tooltip, with the last one; a change
 * clears the tip and restarts the hover timer. RenderPhase draws the tip after a delay, fading it
 * in, near the mouse or at a set screen fraction, kept on screen, inside a GUI.Window.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.Calculation;
using SeltaVel.Core.Drawing;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
    public class TipDisplayer : ITipDisplay
    {
        public static TipDisplayer Instance
        {
            get
            {
                // The instance is created on first access. The private constructor keeps this the
                // only way to get one.
                return _instance ?? (_instance = new TipDisplayer());
            }
        }

        /// <summary>
        /// Seconds of hovering before the tip appears, measured on Time.realtimeSinceStartup.
        /// </summary>
        public float TooltipDelay = 0.1f;

        /// <summary>
        /// Seconds over which the alpha rises from 0 to 1 once the delay has passed.
        /// </summary>
        public float TooltipFadeTime = 0.2f;

        public const int defaultXOffset = 10;

        public const int defaultYOffset = 10;

        public int XOffset = defaultXOffset;

        public int YOffset = defaultYOffset;

        private Vector3 startPos;

        private float curFadeAlpha;

        private float hoverStartTime;

        private IToolTip tip = null;

        public DelayedReset<string> tooltipOverride = new DelayedReset<string>("", "");

        public DelayedReset<bool> TipCameInProperly = new DelayedReset<bool>(false, false);

        private TipDisplayer()
        {
        }

        public void SetTip(IToolTip tip)
        {
            // A tip is taken only during Repaint while a GUI tooltip string is active. Other
            // events are ignored, and TipCameInProperly records that a tip arrived this way.
            if (Event.current.type == EventType.Repaint && GUI.tooltip != "" && tip != null)
            {
                this.tip = tip;
                TipCameInProperly.Entry = true;
            }
        }

        public void ForceTip(IToolTip tip, string tooltip, bool evenIfThereIsAMouseOverEvent = true)
        {
            // When evenIfThereIsAMouseOverEvent is false, the forced tip is accepted only if there
            // is no GUI tooltip and no tip set through SetTip.
            if (evenIfThereIsAMouseOverEvent || (GUI.tooltip == "" && !TipCameInProperly.Entry))
            {
                tooltipOverride.Entry = tooltip;
                this.tip = tip;
            }
        }

        public void SetTip(string tipText)
        {
            if (!string.IsNullOrEmpty(tipText))
            {
                SetTip(new ToolTip(tipText, 200f));
            }
        }

        public void TooltipGUI()
        {
            // Other events skip the update, so tooltip strings are compared only on Repaint.
            // Rendering still runs, so the window call happens in every event pass.
            if (Event.current.type != EventType.Repaint)
            {
                RenderPhase();
                return;
            }
            UpdatePhase();
            RenderPhase();
        }

        private void UpdatePhase()
        {
            float realtimeSinceStartup = Time.realtimeSinceStartup;
            string currentTooltip = tooltipOverride.Entry == "" ? GUI.tooltip : tooltipOverride.Entry;
            // The strings are compared ordinally. A new string drops the current tip, so the tip
            // has to be set again on a later Repaint before it is drawn.
            if (!currentTooltip.Equals(associatedTooltip, StringComparison.Ordinal))
            {
                associatedTooltip = currentTooltip;
                tip = null;
                StartTooltipTimer(realtimeSinceStartup);
                return;
            }
            // An empty tooltip string clears the tip on every Repaint.
            if (currentTooltip == "")
            {
                tip = null;
            }
        }

        private void RenderPhase()
        {
            if (tip == null)
            {
                return;
            }
            float realtimeSinceStartup = Time.realtimeSinceStartup;
            if (hoverStartTime + TooltipDelay > realtimeSinceStartup)
            {
                return;
            }
            // The tip stays hidden while the left mouse button is held.
            if (Input.GetMouseButton(0))
            {
                return;
            }
            // With a delay of 0.1 and a fade time of 0.2, at 0.2 s after hover starts the elapsed
            // time is 0.1, the fraction 0.5 and the alpha 0.5.
            float elapsed = realtimeSinceStartup - (hoverStartTime + TooltipDelay);
            float fraction = Mathf.Clamp01(elapsed / TooltipFadeTime);
            curFadeAlpha = Mathf.Lerp(0f, 1f, fraction);
            int depth = GUI.depth;
            Color previousColor = GUI.color;
            Color fadedColor = GUI.color;
            fadedColor.a = curFadeAlpha;
            GUI.color = fadedColor;
            GUI.depth = UiDepths.Tooltip;
            sizeNeeded = tip.SizeNeeded();
            Vector3 mousePosition = Input.mousePosition;
            // Input.mousePosition counts y from the bottom of the screen, so it is flipped to the
            // GUI's top-left origin.
            mousePosition.y = Screen.height - mousePosition.y;

            Vector2 position = GUIUtility.ScreenToGUIPoint(new Vector2(mousePosition.x + XOffset, mousePosition.y + YOffset));

            // The override replaces the mouse position with fractions of the screen. (0.5, 0.25)
            // on a 1920 by 1080 screen gives (960, 270).
            if (tip.FractionalPositionOverride.HasValue)
            {
                position = tip.FractionalPositionOverride.Value;
                position.x *= Screen.width;
                position.y *= Screen.height;
            }
            // The tip is moved back so its right and bottom edges fit on screen. The left and top
            // edges are not clamped.
            if (position.x + sizeNeeded.x > Screen.width)
            {
                position.x = Screen.width - sizeNeeded.x;
            }
            if (position.y + sizeNeeded.y > Screen.height)
            {
                position.y = Screen.height - sizeNeeded.y;
            }
            // The window uses the fixed ID 9999999, an empty title and the tip's BoxStyle. Depth
            // and color are set back afterwards for the GUI code that follows.
            GUI.Window(9999999, new Rect(position.x, position.y, sizeNeeded.x, sizeNeeded.y), DoMyWindow, new GUIContent("", ""), tip.BoxStyle);
            GUI.depth = depth;
            GUI.color = previousColor;
        }

        private void DoMyWindow(int windowID)
        {
            try
            {
                // The top 20 pixels can drag the window. An ArgumentException from drawing is
                // handed to UiHelp.CatchUiErorrs.
                GUI.DragWindow(new Rect(0f, 0f, 1000f, 20f));
                if (tip != null)
                {
                    // The tip draws with the size worked out in the same RenderPhase.
                    tip.Draw(sizeNeeded);
                }
                GUI.BringWindowToFront(windowID);
            }
            catch (ArgumentException exception)
            {
                UiHelp.CatchUiErorrs(exception);
            }
        }

        private void StartTooltipTimer(float curTime)
        {
            // The mouse-over sound plays only when the new tooltip string is not empty.
            if (associatedTooltip != "")
            {
                GUISoundManager.GetSingleton().PlayMouseOverSound();
            }
            hoverStartTime = curTime;
            startPos = Input.mousePosition;
            curFadeAlpha = 0f;
        }

        private static TipDisplayer _instance = null;

        /// <summary>
        /// The last tooltip string seen by UpdatePhase, used to detect a change.
        /// </summary>
        public string associatedTooltip;

        private Vector2 sizeNeeded;
    }
}
