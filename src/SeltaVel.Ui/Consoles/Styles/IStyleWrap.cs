/*
 * Wraps a GUIStyle with a text colour and a background colour, and gives back the current style.
 */
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles
{
  public interface IStyleWrap
  {
    GUIStyle StyleNow();

    void Wrap (GUIStyle style, Color textColor, Color backgroundColor);
  }
}
