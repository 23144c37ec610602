/*
 * Gives a StylePlus in its original form, changed by one or more IStyleChange, or as a hard copy,
 * optionally with changes applied.
 */
using SeltaVel.Ui.Consoles.Styles.Modifiers;

namespace SeltaVel.Ui.Consoles.Styles
{
  public interface IUiStyle
  {
    StylePlus Original();

    StylePlus Changed (IStyleChange change);

    StylePlus Changed (params IStyleChange[] changes);

    StylePlus HardCopy();

    StylePlus HardCopy (IStyleChange change);

    StylePlus HardCopy (params IStyleChange[] changes);
  }
}
