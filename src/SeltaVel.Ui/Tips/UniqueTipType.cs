/*
 * Kinds of unique tip: name, connection, disconnection or interaction.
 */
namespace SeltaVel.Ui.Tips
{
  public enum UniqueTipType
  {
    Name,
    Connection,
    Disconnection,
    Interaction,
  }
}
