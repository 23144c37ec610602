/*
 * Base implementation of IMessage: subclasses supply the content, progress, size and tooltip,
 * while left and right clicks do nothing unless overridden.
 */
using SeltaVel.Core;
using UnityEngine;

namespace SeltaVel.Ui.Special.MessageWindow
{
    public abstract class AbstractMessage : IMessage
    {
        public abstract GUIContent Content {get; set; }

        public abstract float Progress {get; set; }

        public abstract float WidthRequired {get; set; }

        public abstract float HeightRequired {get; set; }

        public abstract IToolTip ToolTip { get; set; }

        public virtual void LeftClick()
        {
        }

        public virtual void RightClick()
        {
        }
    }
}
