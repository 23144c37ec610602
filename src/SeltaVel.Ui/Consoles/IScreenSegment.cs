/*
 * A block of a console screen that holds interpretters, added either in sequence or at a given row
 * and column, with each add returning the added type. It is drawn through its entry points.
 */
using System.Collections.Generic;

namespace SeltaVel.Ui.Consoles
{
  public interface IScreenSegment
  {
    List<IInterpretter> Interpretters { get; }

    T AddInterpretter<T> (T newInterpretter) where T : IInterpretter;

    T AddInterpretter<T> (T newInterpretter, int row, int column) where T : IInterpretter;

    void UiEntryPoint (ScreenSegmentDisplayOptions options);

    void UiEntryAfterArea (ScreenSegmentDisplayOptions options);

    bool ShouldIDisplay { get; }
  }
}
