/*
 * Snippet that carries a CriticalType for the given duration, passing an empty string to the base
 * Snippet constructor.
 */
using System;
using SeltaVel.Core.Enumerations;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Ui.Special.InfoStore
{
    public class CritSnippet : Snippet
    {
        public CriticalType Type;


        public CritSnippet ( CriticalType type, float duration ) : base( duration, "" )
        {
            Type = type;
        }
    }
}
