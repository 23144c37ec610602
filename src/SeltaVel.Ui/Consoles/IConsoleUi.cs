/*
 * A game GUI that owns a list of console windows and can be asked to rebuild its layout or its
 * screen.
 */
using System.Collections.Generic;
using SeltaVel.Ui.Displayer.Types;

namespace SeltaVel.Ui.Consoles
{
  public interface IConsoleUi : IGui_Game
  {
    System.Collections.Generic.List<ConsoleWindow> Windows { get; set; }

    void TriggerRebuild();

    void TriggerScreenRebuild();
  }
}
