/*
 * Contract for anything that yields a value of type T on request; the interface is covariant in T.
 */
namespace SeltaVel.Ui.Consoles.Getters
{
  public interface IV<out T>
  {
    T Get();
  }
}
