/*
 * One tooltip segment: its size, alignment, position in the tip and optional custom placement,
 * with a method to draw it into a rect.
 */
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
  public interface IProTipSegment
  {
    Vector2 SizeNeeded();

    TipAlignment Alignment { get; }

    Vector2 CustomTopLeft();

    void Draw (Rect rect);

    Position Position { get; set; }

    IProTipSegment CustomPlacement (float x, float y);
  }
}
