/*
 * Base class for interpretters that act on a subject. The subject is fetched through SubjectGetter
 * each time it is used. Each per-subject value (display text, tooltip, colours, fade) is read from
 * a getter given that subject while drawing. Subclasses inherit FormDisplayString and GetToolTip
 * from here. They call ApplyColorsToThese or FadeOutThese to copy the current colours into
 * StylePlus once-off tints before layout.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Consoles.Interpretters;
using UnityEngine;


namespace SeltaVel.Ui.Consoles.Interpretters.Subjective
{
    public abstract class SubjectiveAbstract<I> : InterpretterAbstract
    {
        #region Subject

		public IV<I> SubjectGetter { get; set; }

        /// <summary>
        /// The getter runs on every access, so one draw may call it several times, and a replaced
        /// SubjectGetter takes effect immediately.
        /// </summary>
        public I Subject => SubjectGetter.Get();
		#endregion

        public IVS<string, I> DisplayString { get; set; }

        public IVS<StylePlus, I> Style;

        public IVS<Color, I> Color;

        public IVS<Color, I> TextColor;
        #region Tooltip

        public IVS<bool, I> FadeOut;

        private IVS<IToolTip, I> TooltipWithSubject { get; set; }

        public Action<I> MouseOverFunction = null;
        #endregion


        protected SubjectiveAbstract(I subject, IVS<string, I> displayString, IVS<IToolTip, I> tooltip, params string[] keys) : base(keys)
        {
            SubjectGetter = new VG<I>(subject);
            DisplayString = displayString;
            TooltipWithSubject = tooltip;
            // Color and TextColor start from white, so ApplyColorsToThese has something to read;
            // Style, FadeOut and MouseOverFunction are left unset here.
            Color = M.m<I>(UnityEngine.Color.white);
            TextColor = M.m<I>(UnityEngine.Color.white);
        }

        public override bool ShouldIDisplay()
        {
            // The && skips fetching the subject when the conditional display function already
            // returns false.
            return (base.ShouldIDisplay() && Subject != null);
        }


        #region Display string

        protected override string FormDisplayString()
        {
            return DisplayString?.GetFromSubject(Subject);
        }
        #endregion
		public override IToolTip GetToolTip
        {
			get
			{
				return TooltipWithSubject?.GetFromSubject(Subject);
			}
		}

		public void FadeOutThese(params StylePlus[] styles)
		{
			if (FadeOut != null)
			{
                // A true result tints every given style light red at half alpha.
                if (FadeOut.GetFromSubject(Subject))
                {
                    foreach (var style in styles)
                        style.OverallTintOnceOff = new Color(1f, 0.81f, 0.81f, 0.5f);
                }
			}
            else
            {
                foreach (var style in styles)
                    style.OverallTintOnceOff = UnityEngine.Color.white;
            }
		}

        public void ApplyColorsToThese(params StylePlus[] styles)
        {
            Color text = TextColor.GetFromSubject(Subject);
            Color background = Color.GetFromSubject(Subject);
            foreach (var style in styles)
            {
                style.TextTintOnceOff = text;
                style.BackgroundTintOnceOff = background;
            }
            
        }
	}
}
