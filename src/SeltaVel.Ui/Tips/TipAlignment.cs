/*
 * How a tip segment is laid out: as a column, as a row, or with custom placement.
 */
namespace SeltaVel.Ui.Tips
{
  public enum TipAlignment
  {
    Column,
    Row,
    Custom,
  }
}
