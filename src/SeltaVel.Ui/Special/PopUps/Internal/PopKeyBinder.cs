/*
 * Captures a key plus at most one modifier for a key binding. Each Update call polls every
 * KeyCode, records the held key, and promotes an earlier modifier key to mod. Once a key is
 * recorded and all keys are released, it reports Success. If the timeout passes first, it calls
 * Cancel instead, and both paths set Done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class PopKeyBinder : Pop
    {
        /// <summary>
        /// Left and right variants map to the same KeyMod.
        /// </summary>
        public static readonly Dictionary<KeyCode, KeyMod> modifiers = new Dictionary<KeyCode, KeyMod> {
            { KeyCode.LeftShift, KeyMod.Shift }, { KeyCode.RightShift, KeyMod.Shift },
            { KeyCode.LeftAlt, KeyMod.Alt }, { KeyCode.RightAlt, KeyMod.Alt },
            { KeyCode.LeftControl, KeyMod.Control }, { KeyCode.RightControl, KeyMod.Control }
        };
        public static readonly HashSet<KeyCode> ignoredKeys = new HashSet<KeyCode> {
            KeyCode.AltGr,
        };
        public readonly Stopwatch timer;
        private readonly Action<KeyCode, KeyMod> _action;
        private readonly Action _cancel;
        private readonly float _timeout;
        private KeyCode _modifierKey;
        public readonly string content;

        static PopKeyBinder()
        {
            _locFile =  SeltaVel.Localisation.Loc.GetFile( "UI_Popups_KeyBinder" );
        }
                
        public static ILocFile _locFile;

        public string TimeoutString
        {
            get
            {
                // Remaining seconds to one decimal; for example, a timeout of 5 with 1.26 s
                // elapsed gives "3.7".
                var timeoutInS = (_timeout - timer.Elapsed.TotalSeconds).ToString( "0.0" );
                return _locFile.Format("Return_CancelInSeconds", "Cancel in <<{0}>> seconds", timeoutInS );
            }
        }
        
        public string KeyString => $"<b>{new KeyDef( key, mod )}</b>";

        public KeyCode key = KeyCode.None;

        public KeyMod mod = KeyMod.None;

        public PopKeyBinder (string content, float timeout, Action<KeyCode, KeyMod> action, Action cancel = null)
        {
            this.content = content;
            _timeout = timeout;
            _action = action;
            _cancel = cancel;
            timer = Stopwatch.StartNew();
        }

        public void Update()
        {
            if (timer.Elapsed.TotalSeconds > _timeout) {
                Cancel();
            } else {
                bool anyKeys = false;
                foreach(var k in (KeyCode[])Enum.GetValues(typeof(KeyCode))) {
                    if (Input.GetKey(k)) {
                        if ( ignoredKeys.Contains( k ) )
                        {
                            continue;
                        }
                        anyKeys = true;
                        KeyMod heldModifier;
                        // Example: holding LeftShift alone sets key to LeftShift. Once A is also
                        // held, Shift becomes mod, LeftShift is remembered as the modifier key,
                        // and A becomes key, so releasing both reports A with Shift.
                        if (key != k && key != KeyCode.None && mod == KeyMod.None && modifiers.TryGetValue(key, out heldModifier)) {
                            // mod is only set while it is still None, so a second modifier is
                            // never recorded.
                            mod = heldModifier;
                            _modifierKey = key;
                        }
                        if (k != _modifierKey) {
                            key = k;
                        }
                    }
                }
                // Success waits for release, so a lone modifier pressed and released binds as a
                // plain key with no mod.
                if (key != KeyCode.None && !anyKeys) {
                    Success();
                }
            }
        }

        public void Success()
        {
            _action?.Invoke(key, mod);
            this.Done = true;
        }

        public void Cancel()
        {
            _cancel?.Invoke();
            this.Done = true;
        }
    }

}
