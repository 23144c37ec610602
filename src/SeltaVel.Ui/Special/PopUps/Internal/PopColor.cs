/*
 * Model behind a colour-picker popup. The setters edit a working copy of the colour and report
 * each change to IntermediateColorAction for live preview. Apply sends the working colour to
 * ColorAction, while Cancel sends back the colour the popup started with, and both mark the popup
 * done. When HandleRFlag is set, the red channel also carries a flag encoded by Colors, and RFlag
 * holds that flag. Copy and Paste share one static colour across all instances.
 */
using System;
using SeltaVel.Core.Help;
using SeltaVel.Ui.Special.PopUps.Internal;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    using UnityEngine;

    public class PopColor : Pop
    {
        public Action<Color> ColorAction
        {
            get;
            set;
        }

        public ICamoFlagControl CamoControl
        {
            get;
        }

        public Action<Color> IntermediateColorAction
        {
            get;
            set;
        }

        private readonly Color _originalColor;

        public Color AdjustingColor;

        /// <summary>
        /// Static, so a colour copied in one popup can be pasted into another; it stays Color.clear
        /// until the first Copy.
        /// </summary>
        public static Color _copiedColor = Color.clear;

        public bool HandleRFlag = false;

        public int RFlag = 0;

        public PopColor(Color color, Action<Color> colorAction, bool handleRFlag, ICamoFlagControl camoControl = null )
        {
            _originalColor = color;
            AdjustingColor = color;
            ColorAction    = colorAction;
            CamoControl    = camoControl;
            
            HandleRFlag = handleRFlag;
            
            // The flag is read out of the starting red value so that later red edits re-encode the
            // same flag.
            if (HandleRFlag)
            {
                RFlag = Colors.DecodeFlag(AdjustingColor.r);
            }
        }
        
        public PopColor( Color color, Action<Color> colorAction, bool handleRFlag, ICamoFlagControl camoControl , Action<Color> intermediateAction ) : this( color, colorAction, handleRFlag, camoControl  )
        {
            IntermediateColorAction = intermediateAction;
        }

        /// <summary>
        /// This will take r values and apply the encoding bit to the flag
        /// </summary>
        public void SetRed( float r )
        {
            // With flag handling on, the incoming red value is encoded with the current RFlag, so
            // editing red keeps the flag.
            if (!HandleRFlag)
                AdjustingColor.r = r;
            else
                AdjustingColor.r = Core.Help.Colors.EncodeColourChanel(r, RFlag);

            IntermediateColorAction?.Invoke(AdjustingColor);
        }

        public void SetGreen( float g )
        {
            AdjustingColor.g = g;

            IntermediateColorAction?.Invoke(AdjustingColor);
        }

        public void SetBlue( float b )
        {
            AdjustingColor.b = b;

            IntermediateColorAction?.Invoke(AdjustingColor);
        }

        public void SetAlpha( float a )
        {
            AdjustingColor.a = a;

            IntermediateColorAction?.Invoke(AdjustingColor);
        }

        public void SetRFlag( int flag )
        {
            RFlag = flag;
            // Re-encodes the current red value with the new flag.
            AdjustingColor.r = Core.Help.Colors.EncodeColourChanel(AdjustingColor.r, RFlag);
            
            IntermediateColorAction?.Invoke(AdjustingColor);
        }

        public void Apply()
        {
            // ColorAction is invoked without a null check, so it has to be set before Apply or
            // Cancel is called.
            ColorAction.Invoke(AdjustingColor);
            Done = true;
        }

        public void Cancel()
        {
            ColorAction.Invoke(_originalColor);
            Done = true;
        }

        public void Copy()
        {
            _copiedColor = AdjustingColor;
        }

        public void Paste()
        {
            AdjustingColor = _copiedColor;
            // The flag is decoded again from the pasted red so that RFlag matches it.
            if (HandleRFlag)
            {
                RFlag = Colors.DecodeFlag(AdjustingColor.r);
            }

            IntermediateColorAction?.Invoke(AdjustingColor);
        }
    }
}
