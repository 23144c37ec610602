/*
 * Draws one subject as a primary element plus any number of additional elements, and gathers their
 * clicks. Elements receive this composite through ICompositeCommands when they are linked. They
 * read Subject and GetColor from it and set LeftClick or RightClick on it. Draw lays out the
 * primary element first, then passes its rect to each additional element in the order added. It
 * then shows the tooltip and the tutorial highlight for that rect.
 */
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public class UiComposite<T> : ICompositeCommands<T>
    {
        private IUiSinglePrimary<T> PrimaryElement;


        public IToolTip TheToolTip;

        public string ToolTipIdToUse { get; }
        public ColorChange ColorChange { get; set; }

        public T Subject { get; private set; }

        private List<IUiSingleAdditional<T>> Elements = new List<IUiSingleAdditional<T>>();

        public IVS<bool, T> AllowDisplay { get; set; } = M.m<T>(true);

        /// <summary>
        /// Every Draw reuses and returns this one instance, so a result held by the caller is
        /// overwritten by the next call.
        /// </summary>
        private DrawResult _result = new DrawResult();

        public UiComposite(string toolTipIdToUse, IToolTip theTip, IUiSinglePrimary<T> primaryElement)
        {
            ToolTipIdToUse = toolTipIdToUse;
            PrimaryElement = primaryElement;
            TheToolTip = theTip;

            PrimaryElement.Link(this);
        }

        public virtual DrawResult Draw(T subject)
        {
            // The flags are cleared first so clicks from an earlier draw do not carry over;
            // elements only ever set them to true.
            LeftClick = false;
            RightClick = false;

            Subject = subject;

            // A null AllowDisplay counts as allowed. A hidden composite still returns a result,
            // with both flags false.
            var show = OkayToDraw() && ( AllowDisplay?.GetFromSubject(Subject) ?? true );

            if (show)
            {
                var r = PrimaryElement.Draw(this);

                foreach (var element in Elements)
                {
                    element.Draw(r, this);
                }

                // Elements such as UiText tag their content with ToolTipIdToUse, so a match means
                // the mouse is over that content.
                if (GUI.tooltip == ToolTipIdToUse)
                {
                    TipDisplayer.Instance.SetTip(TheToolTip);
                }

                if (TutorialSettings.CheckThis.ThisObject(this))
                {
                    TutorialSettings.Highlight.ThisRect(r);
                }


                _result.LeftClick = LeftClick;
                _result.RightClick = RightClick;
                _result.Done = true;

                return _result;
            }

            _result.LeftClick = false;
            _result.RightClick = false;
            _result.Done = true;

            return _result;
        }

        public virtual bool OkayToDraw()
        {
            // For reference types a null subject is not drawn; value types always pass.
            if (typeof(T).IsClass)
            {
                return (!EqualityComparer<T>.Default.Equals(Subject, default(T)));
            }

            return true;
        }

        public void AddElement(IUiSingleAdditional<T> newElement)
        {
            Elements.Add(newElement);

            newElement.Link(this);
        }

        public bool Clicked => LeftClick || RightClick;

        
        // Mouse Input
        public bool LeftClick { get; set; }
        public bool RightClick { get; set; }

        // Colors

        public virtual Color GetColor(ColorChangeOptions options)
        {
            // Ignore or None give white, Selected gives cyan, Unavailable gives grey, and any
            // other value gives white.
            if (options == ColorChangeOptions.Ignore || ColorChange == HudSystem.ColorChange.None)
            {
                return Color.white;
            }

            if (ColorChange == HudSystem.ColorChange.Selected)
            {
                return Color.cyan;
            }

            if (ColorChange == HudSystem.ColorChange.Unavailable)
            {
                return Color.grey;
            }

            return Color.white;
        }
    }
}
