/*
 * One reversible edit to a StylePlus: Change applies it, and Revert undoes it using the original
 * and the copy.
 */
namespace SeltaVel.Ui.Consoles.Styles.Modifiers
{
  public interface IStyleChange
  {
    void Change (StylePlus style);

    void Revert (StylePlus original, StylePlus copy);
  }
}
