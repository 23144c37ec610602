/*
 * Activation modes a GUI request can use: Standard, Force, Stack or Add.
 */
namespace SeltaVel.Ui.Displayer
{
  public enum GuiActivateType
  {
    Standard,
    Force,
    Stack,
    Add,
  }
}
