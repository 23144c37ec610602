/*
 * Extends IV so that the value can also be derived from a given subject; contravariant in the
 * subject type.
 */
namespace SeltaVel.Ui.Consoles.Getters
{
  public interface IVS<out T, in TSubject> : IV<T>
  {
    T GetFromSubject (TSubject subject);
  }
}
