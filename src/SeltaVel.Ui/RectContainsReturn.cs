/*
 * Three-state answer to a containment test: yes, no or indeterminate.
 */
namespace SeltaVel.Ui
{
  public enum RectContainsReturn
  {
    Indeterminate,
    Yes,
    No,
  }
}
