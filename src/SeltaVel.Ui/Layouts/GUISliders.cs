/*
 * Draws labelled sliders, each paired with a number box, keeping the value, rounding and
 * scroll-wheel steps in step. It raises a shared ValuesDirty flag when a value changes. All
 * settings are static, so callers set UpperMargin, TotalWidthOfWindow, TextWidth and DecimalPlaces
 * before drawing, and these apply to every slider until changed. LayoutDisplaySlider works inside
 * GUILayout and can also step through a list of named options by index. DisplaySlider and
 * DisplayMeasurements place controls at absolute rects computed from a row index. Each frame a
 * value goes through slider, rounding, text parsing, wheel step and clamp, in that order.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public class GUISliders
    {
        /// <summary>
        /// Set whenever a returned value differs from the value passed in. It is never cleared
        /// here, so the caller resets it.
        /// </summary>
        public static bool ValuesDirty { get; set; }

        public static int UpperMargin { private get; set; }

        public static int TotalWidthOfWindow { private get; set; }

        public static int TextWidth { private get; set; }

        /// <summary>
        /// Clamped to 0..3 when set, so 5 becomes 3; the rounding switches below have one case for
        /// each value in that range.
        /// </summary>
        public static int DecimalPlaces
        {
            private get
            {
                return GUISliders._decimalPlaces;
            }
            set
            {
                GUISliders._decimalPlaces = Mathf.Clamp(value, 0, 3);
            }
        }

        /// <summary>
        /// Top y of a row: with a margin of 10, index 2 gives 10 + 2 * 40 = 90.
        /// </summary>
        private static int DownBy(int index)
        {
            return GUISliders.UpperMargin + index * GUISliders._verticalSeparation;
        }

        /// <summary>
        /// The gap is narrower at window widths of 400 or less; the setter discards its value.
        /// </summary>
        private static int ElementSpacing
        {
            get
            {
                return (GUISliders.TotalWidthOfWindow <= 400) ? 10 : 20;
            }
            set
            {
            }
        }

        /// <summary>
        /// Width of the number box in absolute layouts: 100, or 70 at widths of 400 or less. The
        /// setter discards its value.
        /// </summary>
        private static int NumericalDisplayWidth
        {
            get
            {
                return (GUISliders.TotalWidthOfWindow > 400) ? GUISliders._numericalDisplayWidth : (GUISliders._numericalDisplayWidth - 30);
            }
            set
            {
            }
        }

        /// <summary>
        /// Whatever window width is left after the label, left inset, number box, a 40 margin and
        /// two gaps. For example, width 600 and text 150 give 600-150-40-100-20-40-20 = 230.
        /// </summary>
        private static float GetSliderLength()
        {
            return GUISliders.TotalWidthOfWindow - GUISliders.TextWidth - GUISliders._inBy - GUISliders.NumericalDisplayWidth - GUISliders.ElementSpacing - 40 - GUISliders.ElementSpacing;
        }

        /// <summary>
        /// Returns the value after one frame of interaction. When bEnabled is false it draws greyed
        /// controls and returns the input unchanged. With TheToggles, val is one option's Value and
        /// the result is always an option's Value. UniqueId keeps tooltip ids apart when
        /// descriptions repeat.
        /// </summary>
        public static float LayoutDisplaySlider(string description, float val, float min, float max, NoLimitMode eMinMax = NoLimitMode.None, ToolTip toolTip = null, bool bEnabled = true, IList<TogglesFtD.OneToggleFtD> TheToggles = null, string UniqueId = null)
        {
            float originalValue = val;
            // A quick guess: the option whose index equals the rounded value, checked below.
            int toggleIndex = (int)Rounding.R0(val);
            // An empty list is treated as no list, so it is never indexed.
            if (TheToggles != null && TheToggles.Count == 0)
            {
                TheToggles = null;
            }
            // In toggle mode the slider runs over option indices 0..Count-1 and no-limit mode is
            // switched off.
            if (TheToggles != null)
            {
                min = 0f;
                max = TheToggles.Count - 1;
                eMinMax = NoLimitMode.None;
                // If the guess is out of range or that option's Value differs, the code searches
                // by Value. For example, Values 5, 10, 20 with val 10 guess index 10, fail, and
                // find index 1. A value with no match falls back to option 0.
                if (toggleIndex < (int)min || toggleIndex > (int)max || TheToggles[toggleIndex].Value != val)
                {
                    toggleIndex = 0;
                    for (int i = 0; i < TheToggles.Count; i++)
                    {
                        if (val == TheToggles[i].Value)
                        {
                            toggleIndex = i;
                            break;
                        }
                    }
                }
                val = toggleIndex;
            }
            // The tooltip string doubles as an id: the controls carry it, and when GUI.tooltip
            // equals it later, the pointer is over this slider.
            string tooltipId = "S" + description + UniqueId;
            GUILayout.BeginHorizontal(new GUILayoutOption[]
            {
                GUILayout.ExpandHeight(false)
            });
            if (!string.IsNullOrEmpty(description))
            {
                GUILayout.Label(new GUIContent(description, null, tooltipId), new GUILayoutOption[]
                {
                    GUILayout.Width(GUISliders.TextWidth)
                });
            }
            // A fixed 42-high column with flexible space above and below centres the slider
            // vertically.
            GUILayout.BeginVertical(new GUILayoutOption[]
            {
                GUILayout.Height(42f)
            });
            GUILayout.FlexibleSpace();
            if (bEnabled)
            {
                val = GUILayout.HorizontalSlider(val, min, max, new GUILayoutOption[0]);
            }
            else
            {
                // Disabled sliders are still drawn, using grey styles, but the value they produce
                // is thrown away by the early return.
                val = GUILayout.HorizontalSlider(val, min, max, "horizontalslider", "buttongrey", new GUILayoutOption[0]);
            }
            // An empty label over the slider rect gives the slider area the tooltip id. It is
            // drawn only on repaint, where GetLastRect is valid.
            if (Event.current.type == EventType.Repaint)
            {
                GUI.Label(GUILayoutUtility.GetLastRect(), new GUIContent(string.Empty, null, tooltipId), "empty");
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            if (TheToggles != null)
            {
                // Toggle indices are kept whole, whatever DecimalPlaces is.
                val = Rounding.R0(val);
            }
            else
            {
                switch (GUISliders.DecimalPlaces)
                {
                    case 0:
                        val = Rounding.R0(val);
                        break;
                    case 1:
                        val = Rounding.R1(val);
                        break;
                    case 2:
                        val = Rounding.R2(val);
                        break;
                    case 3:
                        val = Rounding.R3(val);
                        break;
                }
            }
            string displayText = Strings.GetStringWithPrecision(val, GUISliders.DecimalPlaces);
            GUIContent content = new GUIContent(displayText, null, tooltipId);
            // At the chosen end of the range the number is replaced by a no-limit text, and this
            // branch parses no typed input.
            if ((eMinMax == NoLimitMode.Max && val == max) || (eMinMax == NoLimitMode.Min && val == min))
            {
                if (GUISliders.NumericalDisplayWidth >= 40)
                {
                    displayText = "No limit";
                }
                else
                {
                    displayText = "No lim";
                }
                content = new GUIContent(displayText, null, tooltipId);
                if (bEnabled)
                {
                    // The TextArea's return value is not read, so edits here have no effect.
                    GUILayout.TextArea(displayText, new GUILayoutOption[]
                    {
                        GUILayout.Width(GUISliders._numericalDisplayWidth)
                    });
                }
                else
                {
                    GUILayout.Label(displayText, "buttongrey", new GUILayoutOption[]
                    {
                        GUILayout.Width(GUISliders._numericalDisplayWidth),
                        GUILayout.ExpandHeight(false)
                    });
                }
                if (Event.current.type == EventType.Repaint)
                {
                    GUI.Label(GUILayoutUtility.GetLastRect(), content, "empty");
                }
            }
            else
            {
                string enteredText = string.Empty;

                if (TheToggles != null)
                {
                    // In toggle mode the box shows the option's name instead of its index; the
                    // clamp keeps the index inside the list.
                    displayText = TheToggles[(int)Mathf.Clamp(val, min, max)].Name;
                }
                if (bEnabled)
                {
                    enteredText = GUILayout.TextField(displayText, new GUILayoutOption[]
                    {
                        GUILayout.Width((TheToggles == null) ? GUISliders._numericalDisplayWidth : GUISliders._enumDisplayWidth)
                    });
                }
                else
                {
                    GUILayout.Label(displayText, "buttongrey", new GUILayoutOption[]
                    {
                        GUILayout.Width((TheToggles == null) ? GUISliders._numericalDisplayWidth : GUISliders._enumDisplayWidth),
                        GUILayout.ExpandHeight(false)
                    });
                }
                if (Event.current.type == EventType.Repaint)
                {
                    GUI.Label(GUILayoutUtility.GetLastRect(), content, "empty");
                }
                // A successful parse overrides the slider value. Rounding runs again so typed
                // digits beyond DecimalPlaces are dropped.
                Strings.StringToNumConversion stringToNumConversion = Strings.StringToNumber(enteredText, false);
                if (stringToNumConversion.Success)
                {
                    val = stringToNumConversion.Number;
                }
                switch (GUISliders.DecimalPlaces)
                {
                    case 0:
                        val = Rounding.R0(val);
                        break;
                    case 1:
                        val = Rounding.R1(val);
                        break;
                    case 2:
                        val = Rounding.R2(val);
                        break;
                    case 3:
                        val = Rounding.R3(val);
                        break;
                }
            }
            // Only while hovered: show the tip and let the wheel step by one option, or by one
            // unit in the last decimal place (0.01 at two places).
            if (GUI.tooltip == tooltipId)
            {
                if (toolTip != null)
                {
                    TipDisplayer.Instance.SetTip(toolTip);
                }
                float axis = Input.GetAxis("Mouse ScrollWheel");
                if (axis > 0.01f)
                {
                    val += TheToggles != null ? 1f : 1f / Mathf.Pow(10f, GUISliders.DecimalPlaces);
                }
                else if (axis < -0.01f)
                {
                    val -= TheToggles != null ? 1f : 1f / Mathf.Pow(10f, GUISliders.DecimalPlaces);
                }
            }
            // The clamp comes last so typed and wheel values stay in range; in toggle mode it also
            // keeps the index valid for the lookups below.
            val = Mathf.Clamp(val, min, max);
            GUILayout.EndHorizontal();
            // EndHorizontal has already run, so the layout stays balanced before this early
            // return.
            if (!bEnabled)
            {
                return originalValue;
            }
            // Compares option Values, not indices, so the flag is set only when the actual value
            // changes.
            if ((TheToggles != null ? TheToggles[(int)val].Value : val) != originalValue)
            {
                GUISliders.ValuesDirty = true;
            }
            if (TheToggles != null)
            {
                return TheToggles[(int)val].Value;
            }
            return val;
        }

        /// <summary>
        /// Draws one thumb-only slider per measurement, stacked on the track of row i. It draws
        /// only the first valid entries, capped at the array length.
        /// </summary>
        public static void DisplayMeasurements(int i, float[] measurements, int valid, float min, float max)
        {
            Rect position = new Rect(GUISliders._inBy + GUISliders.TextWidth + GUISliders.ElementSpacing, GUISliders.DownBy(i) + 15, GUISliders.GetSliderLength(), 40f);
            for (int j = 0; j < Math.Min(valid, measurements.Length); j++)
            {
                GUI.HorizontalSlider(position, measurements[j], min, max, GUIStyle.none, GUI.skin.horizontalSliderThumb);
            }
        }

        /// <summary>
        /// Absolute-position slider for a row. It has the same rounding, text entry, wheel and
        /// dirty handling as LayoutDisplaySlider, but no toggles or disabled state.
        /// </summary>
        public static float DisplaySlider(int index, string description, float val, float min, float max, NoLimitMode eMinMax = NoLimitMode.None, ToolTip toolTip = null)
        {
            float originalValue = val;
            // The id mixes the row index with layout sizes, so rows in windows of different sizes
            // get different ids.
            string tooltipId = "S" + index.ToString() + GUISliders.TotalWidthOfWindow.ToString() + GUISliders.TextWidth.ToString();
            Rect labelRect = new Rect(GUISliders._inBy, GUISliders.DownBy(index), GUISliders.TextWidth, 35f);
            // The width is the same sum as GetSliderLength, written out inline.
            Rect sliderRect = new Rect(GUISliders._inBy + GUISliders.TextWidth + GUISliders.ElementSpacing, GUISliders.DownBy(index) + 10, GUISliders.TotalWidthOfWindow - GUISliders.TextWidth - GUISliders._inBy - GUISliders.NumericalDisplayWidth - GUISliders.ElementSpacing - 40 - GUISliders.ElementSpacing, 35f);
            // The number box sits 40 pixels in from the right edge of the window.
            Rect valueRect = new Rect(GUISliders.TotalWidthOfWindow - 40 - GUISliders.NumericalDisplayWidth, GUISliders.DownBy(index), GUISliders.NumericalDisplayWidth, 30f);
            GUI.Label(labelRect, new GUIContent(description, null, tooltipId));
            // An invisible box over the slider carries the tooltip id, because HorizontalSlider
            // takes no content.
            GUI.Box(sliderRect, new GUIContent("", null, tooltipId), "empty");
            val = GUI.HorizontalSlider(sliderRect, val, min, max);
            switch (GUISliders.DecimalPlaces)
            {
                case 0:
                    val = Rounding.R0(val);
                    break;
                case 1:
                    val = Rounding.R1(val);
                    break;
                case 2:
                    val = Rounding.R2(val);
                    break;
                case 3:
                    val = Rounding.R3(val);
                    break;
            }
            string displayText = Strings.GetStringWithPrecision(val, GUISliders.DecimalPlaces);
            GUIContent content = new GUIContent(displayText, null, tooltipId);
            if ((eMinMax == NoLimitMode.Max && val == max) || (eMinMax == NoLimitMode.Min && val == min))
            {
                if (GUISliders.NumericalDisplayWidth >= 40)
                {
                    displayText = "No limit";
                }
                else
                {
                    displayText = "No lim";
                }
                content = new GUIContent(displayText, null, tooltipId);
                // As in the layout version, the TextArea's return value is ignored in the no-limit
                // state.
                GUI.TextArea(valueRect, displayText);
                GUI.Box(valueRect, content, "empty");
            }
            else
            {
                string enteredText = GUI.TextField(valueRect, displayText);
                GUI.Box(valueRect, content, "empty");
                Strings.StringToNumConversion stringToNumConversion = Strings.StringToNumber(enteredText, false);
                if (stringToNumConversion.Success)
                {
                    val = stringToNumConversion.Number;
                }
                switch (GUISliders.DecimalPlaces)
                {
                    case 0:
                        val = Rounding.R0(val);
                        break;
                    case 1:
                        val = Rounding.R1(val);
                        break;
                    case 2:
                        val = Rounding.R2(val);
                        break;
                    case 3:
                        val = Rounding.R3(val);
                        break;
                }
            }
            if (GUI.tooltip == tooltipId)
            {
                if (toolTip != null)
                {
                    TipDisplayer.Instance.SetTip(toolTip);
                }
                float axis = Input.GetAxis("Mouse ScrollWheel");
                if (axis > 0.01f)
                {
                    val += 1f / Mathf.Pow(10f, GUISliders.DecimalPlaces);
                }
                else if (axis < -0.01f)
                {
                    val -= 1f / Mathf.Pow(10f, GUISliders.DecimalPlaces);
                }
            }
            val = Mathf.Clamp(val, min, max);
            if (val != originalValue)
            {
                GUISliders.ValuesDirty = true;
            }
            return val;
        }

        private static int _decimalPlaces = 2;

        /// <summary>
        /// Row height in pixels, used by DownBy.
        /// </summary>
        private static int _verticalSeparation = 40;

        /// <summary>
        /// Left inset of the label column; it is also subtracted from the slider length.
        /// </summary>
        private static int _inBy = 40;

        /// <summary>
        /// Base number box width. NumericalDisplayWidth takes 30 off it at narrow widths, while the
        /// layout version uses it directly.
        /// </summary>
        private static int _numericalDisplayWidth = 100;

        /// <summary>
        /// A wider box, used when showing option names.
        /// </summary>
        private static int _enumDisplayWidth = 200;
    }
}
