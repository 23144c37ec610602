/*
 * An empty options object passed through the dot Draw calls.
 */
using SeltaVel.Core.Widgets;
using UnityEngine;


namespace SeltaVel.Ui.Special.ButtonsAndBars
{
    public class DrawOptions
    {

    }
}
