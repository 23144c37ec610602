/*
 * Draws a primary dot with a row of secondary dots for a subject at a world position. Nothing is
 * drawn when the primary dot's check fails, the point is off screen, or the point is at least
 * Range from the camera. The primary dot always draws first. Hovering any dot restarts the ShowAll
 * timer, and the secondary dots stay drawn until 2 seconds after the last hover. All dots share
 * one running horizontal offset, so they line up left to right.
 */
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Tips;
using SeltaVel.Core.Widgets;
using SeltaVel.Core;

using UnityEngine;
using Constants = SeltaVel.Core.Constants;
namespace SeltaVel.Ui.Special.ButtonsAndBars
{
    public class DotSet<T>
    {
        public Dot<T>            PrimaryDot { get; set; }
        public List<Dot<T>>      Dots { get; set; } = new List<Dot<T>>();
        public IVS<ToolTip, T> ToolTip  = null; 

        /// <summary>
        /// Range is a world distance from the camera, and a point at or beyond it draws nothing.
        /// </summary>
        public float            Range    = DotRanges.BlockTypicalRange;
        public RealTime         ShowAll { get; set; } = new RealTime();

        //--------------------------------------------------------

        public DotSet(Dot<T> primaryDot)
        {
            PrimaryDot = primaryDot;
        }

        public void Add(Dot<T> dot)
        {
            Dots.Add(dot);
        }

        public void Draw(DrawOptions options, T subject, Vector3 point)
        {
            // A null visibility getter means the dot always displays. The same rule applies to
            // each secondary dot.
            if (null == PrimaryDot.IsOkayToDisplay || PrimaryDot.IsOkayToDisplay.GetFromSubject(subject))
            {
                // Projects the world point to UI coordinates. The visible flag decides whether
                // anything is drawn.
                var uiPoint = Constants.Get.CamData.CameraTransformer.GameToScreen(point, out bool visible, true);

                if (visible)
                {
                    float length = (Constants.Get.CamData.Position - point).magnitude;

                    if (length <  Range)
                    {
                        // Each draw starts a fresh row at the projected point. Every dot that
                        // draws pushes the next one right by its width.
                        int along = 0;

                        // Draw

                        if (PrimaryDot.Draw(options, subject, uiPoint, ref along))
                        {
                            ShowAll.Now();
                        }

                        // try drawing the children
                        if (ShowAll.Since < 2f)
                        {
                            foreach (var dot in Dots)
                            {
                                // A secondary dot that fails its check takes no space, so the dots
                                // after it close up.
                                if (null == dot.IsOkayToDisplay || dot.IsOkayToDisplay.GetFromSubject(subject))
                                {
                                    if (dot.Draw(options, subject, uiPoint, ref along))
                                    {
                                        ShowAll.Now();
                                    }
                                }
                            }
                        }
                    }
                } // We should be using this point
            } // It's okay to display
        } // Draw

        /// <summary>
        /// Do not use after calling thsi method!!!!!!!!!
        /// </summary>
        public DotSet<T> CleanUp()
        {
            PrimaryDot.CleanUp();

            foreach (var item in Dots)
            {
                item.CleanUp();
            }

            Dots.Clear();

            // Returns null so a caller can clear its reference in the same statement, for example
            // set = set.CleanUp().
            return null;
        }
    }
}
