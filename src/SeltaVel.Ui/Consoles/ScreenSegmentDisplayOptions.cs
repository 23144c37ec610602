/*
 * Pairs a built UI object with its master rectangle, and on construction also writes that
 * rectangle into the object's MasterRect.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;


namespace SeltaVel.Ui.Consoles
{
    public class ScreenSegmentDisplayOptions
    {
        public SO_BuiltUi _s { get; private set; }
        public Rect MasterRect { get; private set; }

        public ScreenSegmentDisplayOptions(SO_BuiltUi s, Rect master)
        {
            _s = s;
            MasterRect = master;
            _s.MasterRect = master;
        }
    }
}
