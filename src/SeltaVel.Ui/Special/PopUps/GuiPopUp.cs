/*
 * Process-wide queue of popups; only the head is drawn and updated at a time. OnGui draws the head
 * on each GUI pass and drops it once its Display reports done. Update drops it when PopUpUpdate
 * returns true, and CanClosePopUp drops it only if it shows a close button. The pause queries
 * check every queued popup, not just the head.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Special.Darkening;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
    public class GuiPopUp
    {
        private static GuiPopUp _instance;

        public static GuiPopUp Instance
        {
            // Created lazily on first access.
            get { return _instance ?? (_instance = new GuiPopUp()); }
        }
        
        private readonly List<IPopup> _popUps = new List<IPopup>();
        private GuiPopUp() {}

        public bool NeedsToPause()
        {
            if ( this.PopUpQueueCount > 0 )
                return _popUps.Any( t => t.PausePlay );

            return false;
        }

        public int PopUpQueueCount
        {
            get
            {
                return _popUps.Count;
            }
        }

        public void Add(IPopup popUp)
        {
            _popUps.Add(popUp);
        }

        public bool InUse
        {
            get { return _popUps.Count > 0; }
        }

        public bool OnGui()
        {
            if (_popUps.Count > 0)
            {
                IPopup popUp = ( _popUps[0] );
            
                // Darkening is requested on every pass while a darkening popup is at the head;
                // once the queue is empty, OnGui clears it with SetNoPopup.
                if (popUp.DarkenBackground) PauseDarkeningGui.Instance.SetPopupPresent();


                UiMatrix.Unscale();

                GUI.skin = R_Ui.MainStyle.Get();
                GUI.depth = UiDepths.DarkeningMessage;
                // Display returns true when the popup's focus is Done, so the popup is dequeued
                // after its final draw.
                if (popUp.Display())
                {
                    _popUps.RemoveAt(0);
                }
                GuiDisplayBase._mouseOverGuiElement = 2;
                // Returns true whenever a popup was drawn this pass.
                return true;
            }
            PauseDarkeningGui.Instance.SetNoPopup();
            return false;
        }

        public void Update()
        {
            if ( _popUps.Count > 0 )
            {
                if ( _popUps[ 0 ].PopUpUpdate() )
                {
                    _popUps.RemoveAt( 0 );
                }
            }
        }

        public bool CanClosePopUp()
        {
            if (_popUps.Count > 0)
            {
                if (_popUps[0].DisplayCloseButton)
                {
                    _popUps.RemoveAt(0);
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool NeedsToPauseNetPlay()
        {
            if (this.PopUpQueueCount > 0)
                return _popUps.Any(t => t.PausesNetPlay);

            return false;
        }
    }
}
