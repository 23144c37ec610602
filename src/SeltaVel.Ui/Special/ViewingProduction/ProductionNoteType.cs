/*
 * How a quantity came about: produced, found or made.
 */
namespace SeltaVel.Ui.Special.ViewingProduction
{
  public enum ProductionNoteType
  {
    Produced,
    Found,
    Made,
  }
}
