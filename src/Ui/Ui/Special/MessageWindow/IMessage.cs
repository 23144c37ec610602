using SeltaVel.Core;
using UnityEngine;

namespace SeltaVel.Ui.Special.MessageWindow
{
    public interface IMessage
    {
        GUIContent Content {get; set; }

        float Progress {get; set; }

        float WidthRequired {get; set; }

        float HeightRequired {get; set; }

        IToolTip ToolTip { get; set; }

        void LeftClick();

        void RightClick();
    }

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
