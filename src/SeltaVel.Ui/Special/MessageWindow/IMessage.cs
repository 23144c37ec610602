/*
 * One message: its progress, the width and height it needs, its content and tooltip, and handlers
 * for left and right clicks.
 */
using SeltaVel.Core;
using UnityEngine;

namespace SeltaVel.Ui.Special.MessageWindow
{
  public interface IMessage
  {
    float Progress { get; }

    float WidthRequired { get; }

    float HeightRequired { get; }

    GUIContent Content { get; }

    IToolTip ToolTip { get; }

    void LeftClick();

    void RightClick();
  }
}
