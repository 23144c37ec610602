/*
 * Icon state variants: normal, hover or active.
 */
namespace SeltaVel.Ui.IconMaking
{
  public enum Variant
  {
    Normal,
    Hover,
    Active,
  }
}
