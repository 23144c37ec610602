/*
 * Choices for where to insert: at the cursor, at the beginning, at the end, or at ZeroCursor.
 */
namespace SeltaVel.Ui.Consoles
{
  public enum InsertPosition
  {
    OnCursor,
    Begining,
    End,
    ZeroCursor,
  }
}
