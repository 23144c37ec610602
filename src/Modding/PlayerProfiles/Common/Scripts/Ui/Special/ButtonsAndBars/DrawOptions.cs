using SeltaVel.Core.Widgets;
using SeltaVel.Ui.Consoles.Getters.Simple;
using UnityEngine;


namespace SeltaVel.Ui.Special.ButtonsAndBars
{
    public class DrawOptions
    {

    }
}
