/*
 * Adds slider interpreters to a screen segment so a user can edit colour channels. Each generic
 * Adjust method wraps a caller-supplied getter and setter for one channel of any subject.
 * RgbAdjust reads VarColor.Us directly and writes through its SetRed, SetGreen, SetBlue and
 * SetAlpha methods. Every bar gets a localised label and tooltip, a pure white fill, and a colour
 * that tints it by the channel's current value.
 */
using System;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Builders
{
    public class ColorBuilder
    {
        /// <summary>
        /// The segment passed here is the one every Adjust method and RgbAdjust add their bars to.
        /// </summary>
        public ColorBuilder(IScreenSegment segment)
        {
            this.Segment = segment;
        }

        /// <summary>
        /// The generic adjusters need fnGet both for the slider value and for the tint, so it must
        /// be an IVS rather than a plain delegate.
        /// </summary>
        public void GreenAdjust<T>(T focus, IVS<float, T> fnGet, Action<T, float> fnSet)
        {
            // Quick receives 0, 1 and 0.01 along with the getter and setter. The default label
            // formats the value with "0.##", so 0.5 shows as "Green 0.5" and 0.123 as "Green
            // 0.12".
            SubjectiveFloatClampedWithBar<T> bar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<T>>(SubjectiveFloatClampedWithBar<T>.Quick(focus, 0f, 1f, 0.01f, fnGet, ColorBuilder._locFile.Get("Bar_Green", "Green {0:0.##}", true), fnSet, new ToolTip(ColorBuilder._locFile.Get("Bar_Green_Tip", "Adjust the green", true), 200f)));
            bar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            // M.m with a subject lambda yields a VSAT, so a null subject gives a default Color
            // instead of calling fnGet. A value of 0.4 tints the bar (0, 0.4, 0), whose alpha is 1
            // from the three-argument Color constructor.
            bar.Color = M.m<T>((T I) => new Color(0f, fnGet.GetFromSubject(I), 0f));
        }

        public void RedAdjust<T>(T focus, IVS<float, T> fnGet, Action<T, float> fnSet)
        {
            SubjectiveFloatClampedWithBar<T> bar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<T>>(SubjectiveFloatClampedWithBar<T>.Quick(focus, 0f, 1f, 0.01f, fnGet, ColorBuilder._locFile.Get("Bar_Red", "Red {0:0.##}", true), fnSet, new ToolTip(ColorBuilder._locFile.Get("Bar_Red_Tip", "Adjust the red", true), 200f)));
            bar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            bar.Color = M.m<T>((T I) => new Color(fnGet.GetFromSubject(I), 0f, 0f));
        }

        public void BlueAdjust<T>(T focus, IVS<float, T> fnGet, Action<T, float> fnSet)
        {
            SubjectiveFloatClampedWithBar<T> bar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<T>>(SubjectiveFloatClampedWithBar<T>.Quick(focus, 0f, 1f, 0.01f, fnGet, ColorBuilder._locFile.Get("Bar_Blue", "Blue {0:0.##}", true), fnSet, new ToolTip(ColorBuilder._locFile.Get("Bar_Blue_Tip", "Adjust the blue", true), 200f)));
            bar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            bar.Color = M.m<T>((T I) => new Color(0f, 0f, fnGet.GetFromSubject(I)));
        }

        public void AlphaAdjust<T>(T focus, IVS<float, T> fnGet, Action<T, float> fnSet)
        {
            SubjectiveFloatClampedWithBar<T> bar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<T>>(SubjectiveFloatClampedWithBar<T>.Quick(focus, 0f, 1f, 0.01f, fnGet, ColorBuilder._locFile.Get("Bar_Alpha", "Alpha {0:0.##}", true), fnSet, new ToolTip(ColorBuilder._locFile.Get("Bar_Alpha_Tip", "Adjust the alpha (opacity)", true), 200f)));
            bar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            // The alpha bar is tinted white with the current alpha as its opacity, so at 0 it
            // becomes fully transparent.
            bar.Color = M.m<T>((T I) => new Color(1f, 1f, 1f, fnGet.GetFromSubject(I)));
        }

        /// <summary>
        /// This adds to the segment passed in, not to Segment. The two null arguments are handed to
        /// SubjectiveColorDisplay unchanged.
        /// </summary>
        public void ShowColor<T>(IScreenSegment segment, T focus, IVS<Color, T> fnGet)
        {
            segment.AddInterpretter<SubjectiveColorDisplay<T>>(new SubjectiveColorDisplay<T>(focus, null, null, fnGet));
        }

        /// <summary>
        /// The bars are added in the order red, green, blue, then alpha, and only three unless
        /// withAlpha is true. Labels share their keys with the generic methods, but the tooltips
        /// use the separate "_Tip2" keys.
        /// </summary>
        public void RgbAdjust(VarColor focus, bool withAlpha = false)
        {
            // The getter reads I.Us.r through a VSAT, so a null focus yields 0 rather than calling
            // into VarColor.
            SubjectiveFloatClampedWithBar<VarColor> redBar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<VarColor>>(SubjectiveFloatClampedWithBar<VarColor>.Quick(focus, 0f, 1f, 0.01f, M.m<VarColor>((VarColor I) => I.Us.r), ColorBuilder._locFile.Get("Bar_Red", "Red {0:0.##}", true), delegate(VarColor I, float f)
            {
                I.SetRed(f);
            }, new ToolTip(ColorBuilder._locFile.Get("Bar_Red_Tip2", "Adjust the red", true), 200f)));
            redBar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            redBar.Color = M.m<VarColor>((VarColor I) => new Color(I.Us.r, 0f, 0f));
            SubjectiveFloatClampedWithBar<VarColor> greenBar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<VarColor>>(SubjectiveFloatClampedWithBar<VarColor>.Quick(focus, 0f, 1f, 0.01f, M.m<VarColor>((VarColor I) => I.Us.g), ColorBuilder._locFile.Get("Bar_Green", "Green {0:0.##}", true), delegate(VarColor I, float f)
            {
                I.SetGreen(f);
            }, new ToolTip(ColorBuilder._locFile.Get("Bar_Green_Tip2", "Adjust the green", true), 200f)));
            greenBar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            greenBar.Color = M.m<VarColor>((VarColor I) => new Color(0f, I.Us.g, 0f));
            SubjectiveFloatClampedWithBar<VarColor> blueBar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<VarColor>>(SubjectiveFloatClampedWithBar<VarColor>.Quick(focus, 0f, 1f, 0.01f, M.m<VarColor>((VarColor I) => I.Us.b), ColorBuilder._locFile.Get("Bar_Blue", "Blue {0:0.##}", true), delegate(VarColor I, float f)
            {
                I.SetBlue(f);
            }, new ToolTip(ColorBuilder._locFile.Get("Bar_Blue_Tip2", "Adjust the blue", true), 200f)));
            blueBar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
            blueBar.Color = M.m<VarColor>((VarColor I) => new Color(0f, 0f, I.Us.b));
            // The alpha bar reuses the Bar_Alpha label but uses its own Bar_Alpha_Tip2 tooltip
            // text.
            if (withAlpha)
            {
                SubjectiveFloatClampedWithBar<VarColor> alphaBar = this.Segment.AddInterpretter<SubjectiveFloatClampedWithBar<VarColor>>(SubjectiveFloatClampedWithBar<VarColor>.Quick(focus, 0f, 1f, 0.01f, M.m<VarColor>((VarColor I) => I.Us.a), ColorBuilder._locFile.Get("Bar_Alpha", "Alpha {0:0.##}", true), delegate(VarColor I, float f)
                {
                    I.SetAlpha(f);
                }, new ToolTip(ColorBuilder._locFile.Get("Bar_Alpha_Tip2", "Adjust the alpha", true), 200f)));
                alphaBar.Fill = ConsoleStyles.Instance.Styles.Sliders.PureWhiteFill;
                alphaBar.Color = M.m<VarColor>((VarColor I) => new Color(1f, 1f, 1f, I.Us.a));
            }
        }

        /// <summary>
        /// This is loaded once, when the type is first used, and shared by every ColorBuilder for
        /// all label and tooltip lookups.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("UI_Consoles_ColorBuilder");

        public readonly IScreenSegment Segment;
    }
}
