/*
 * Draws one immediate-mode GUI tile, so its display methods must run during a GUI pass that reads
 * Event.current. A background label is drawn with a style picked by UiDefStaticHelp, then a
 * foreground button is drawn over the same rectangle, followed by any extra texture layers. The
 * foreground texture is resolved lazily through the shared static Finder and retried on each
 * display until it succeeds. Hover is detected by giving every drawn content the tooltip id and
 * comparing GUI.tooltip with it afterwards. An optional key binding can report a left click
 * without the mouse.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Core.Help;
using SeltaVel.Core.Logger;
using SeltaVel.Core.UiSounds;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;
using UnityEngine.UI;
using Help = SeltaVel.Core.Help;
using Object = UnityEngine.Object;

namespace SeltaVel.Ui.Elements
{
    /// <summary>
    /// Builds four fallback background styles once, with zero borders and textures loaded from
    /// Resources.R_Ui.
    /// </summary>
    public static class UiDefStaticHelp
    {
        private static GUIStyle _cyanBackground;

        private static GUIStyle _cyanBackgroundSelected;

        private static GUIStyle _whiteBackgroundBackground;

        private static GUIStyle _whiteBackgroundBackgroundSelected;

        static UiDefStaticHelp()
        {
            _cyanBackground              = new GUIStyle();
            _cyanBackgroundSelected      = new GUIStyle();
            _whiteBackgroundBackground   = new GUIStyle();
            _whiteBackgroundBackgroundSelected = new GUIStyle();



            int border = 0;

            _cyanBackground.border = new RectOffset(border, border, border, border);
            _cyanBackgroundSelected.border = new RectOffset(border, border, border, border);
            _whiteBackgroundBackground.border = new RectOffset(border, border, border, border);
            _whiteBackgroundBackgroundSelected.border = new RectOffset(border, border, border, border);
            _cyanBackground.normal.background = Resources.R_Ui.CyanBackground.Get();
            _cyanBackgroundSelected.normal.background = Resources.R_Ui.CyanBackgroundSelected.Get();
            _whiteBackgroundBackground.normal.background = Resources.R_Ui.WhiteBackgroundBackground.Get();
            _whiteBackgroundBackgroundSelected.normal.background = Resources.R_Ui.WhiteBackgroundBackgroundSelected.Get();
        }
        /// <summary>
        /// The Cyan and WhiteBackground types take their styles from the current console styles.
        /// Any other UiBackground value falls back to the locally built cyan styles.
        /// </summary>
        public static GUIStyle GetBackgroundStyle(UiBackground type, bool selected)
        {
            Consoles.Styles.Built.M_UiDef styles = Consoles.Styles.ConsoleStyles.Instance.Styles.UiDef;

            if (type == UiBackground.Cyan)
            {
                return selected ? styles.CyanBackgroundSelected.Style : styles.CyanBackground.Style;
            }else if (type == UiBackground.WhiteBackground)
            {
                return selected ? styles.WhiteBackgroundSelected.Style : styles.WhiteBackground.Style;
            }
            else
            {
                return selected ? _cyanBackgroundSelected : _cyanBackground;
            }
        }
    }

    /// <summary>
    /// One button or text tile whose size, tints, key binding and tooltip id are kept between
    /// frames.
    /// </summary>
    public class UiDef : IUiDef
    {
        public UiBackground BackgroundType
        {
            get;
            set;
        }

        public bool Selected
        {
            get;
            set;
        }



        /// <summary>
        /// After this, GetWidth and GetHeight return exactly one HudKeyButtonDimension.
        /// </summary>
        public void ClearOverrides()
        {
            WidthOverride  = -1;
            HeightOverride = -1;
            Width          = 1;
            Height         = 1;
        }

        public IToolTip            GetDefaultTip()
        {
            return _optionaDefaultTip;
        }

        /// <summary>
        /// Width and Height are multipliers of HudKeyButtonDimension, and an override of -1 means
        /// none is set. For example, with a dimension of 40 and Width 1.5 the width is 60, while
        /// WidthOverride 50 gives 50.
        /// </summary>
        public        float          Width { get; set; } = 1;

        public        float          Height { get; set; } = 1;

        public        int            WidthOverride { get; set; } = -1;

        public        int            HeightOverride { get; set; } = -1;

        public        Color          ForegroundTint { get; set; } = Color.white;

        public        Color          BackgroundTint { get; set; } = Color.white;

        public        Color          TextTint { get; set; } = Color.white;

        public        string         ButtonText = "";

        /// <summary>
        /// Null means no keyboard shortcut. When set, its text replaces the foreground label on
        /// each draw.
        /// </summary>
        private       KeyDef         _keyPressForLeftClick;

        private       ButtonType     _keyPressTypeForLeftClick;

        private       string         _tooltipId;

        /// <summary>
        /// Only DisplayButton updates this, with the rectangle it drew into.
        /// </summary>
        public        Rect           LastRectPosition = Rect.zero;

        private       IToolTip       _optionaDefaultTip;

        private       GUIContent     _foreGroundContent;

        private       List<ITexSource> _extraLayers = null;

        /// <summary>
        /// This style is per instance and reused every frame, and its fontSize is overwritten on
        /// each draw.
        /// </summary>
        private       GUIStyle       _foregroundStyle = new GUIStyle()
                                                        {fontSize = 10, alignment = TextAnchor.UpperLeft, fontStyle = FontStyle.Bold};

        private readonly Guid _foregroundPictureGuid;

        public UiDef(string ttId, Guid foregroundPictureGuid)
        {
            _foregroundPictureGuid = foregroundPictureGuid;
            _tooltipId             = ttId;
            _keyPressForLeftClick  = null;
            ForegroundTint         = Color.white;
            BackgroundTint         = Color.white;
            // Called eagerly here and again on every display, so a Finder assigned later still
            // gets used.
            FindTextures();

            _foregroundStyle.normal.textColor = Color.cyan;
            _foregroundStyle.hover.textColor  = Color.cyan;


            // Carrying the tooltip id on the foreground content is what makes GUI.tooltip match
            // when the button is hovered.
            _foreGroundContent = new GUIContent("", _tooltipId);

        }

        /// <summary>
        /// Shared by every UiDef. While it is null, each texture lookup logs a warning and leaves
        /// the textures unresolved.
        /// </summary>
        public  static IGuidToTexSource Finder;

        private bool _texturesFound = false;

        /// <summary>
        /// The found flag is set when there is no picture id, or when the lookup returned both
        /// textures. Otherwise it stays false and the lookup repeats on the next call.
        /// </summary>
        private void FindTextures()
        {
            if (_texturesFound)
            {
            }else if (_foregroundPictureGuid == Guid.Empty)
            {
                _texturesFound = true;
            }
            else
            {
                if (Finder != null)
                {
                    if (Finder.Find(_foregroundPictureGuid, out ITexSource source))
                    {
                        // A partial result, with only one texture returned, leaves the style
                        // unchanged so a later call can try again.
                        if (source.TextureReturned && source.TextureMouseOverReturned)
                        {
                            _texturesFound = true;
                            _foregroundStyle.normal.background = source.Texture;
                            _foregroundStyle.hover.background = source.TextureMouseOver;
                        }
                    }
                }
                else
                {
                    AdvLogger.LogWarning("No finder asssigned to the UiDef");
                }
            }
        }

        /// <summary>
        /// Does not set the found flag, so while the Finder lookup has not yet succeeded, a later
        /// display call can replace this texture with the looked-up one. Null clears both states
        /// and returns false.
        /// </summary>
        public bool SetTexture(Texture2D tex)
        {
            if (tex != null)
            {
                _foregroundStyle.normal.background = tex;
                _foregroundStyle.hover.background  = tex;
                return true;
            }
            else
            {
                _foregroundStyle.normal.background = null;
                _foregroundStyle.hover.background  = null;
                return false;
            }
        }

        public UiDef (string ttId, Guid foregroundPictureGuid, IToolTip optionaDefaultTip) : this(ttId, foregroundPictureGuid)
        {
            _optionaDefaultTip = optionaDefaultTip;

        }

        public IUiDef SetSelected(bool selected)
        {
            Selected = selected;

            return this;
        }

        public IUiDef AddLeftClickKeyPress(KeyDef code, ButtonType type = ButtonType.Down)
        {
            // An equal key keeps the previous ButtonType, so rebinding the same key with a
            // different type has no effect.
            if (_keyPressForLeftClick != code)
            {
                _keyPressForLeftClick     = code;
                _keyPressTypeForLeftClick = type;

                _foreGroundContent.text = code.ToString();
            }

            return this;
        }

        /// <summary>
        /// Each layer is drawn as a label over the whole rectangle with the same tooltip id, so
        /// hovering a layer still counts as hovering this tile. A new style is built per layer on
        /// every call.
        /// </summary>
        private void ShowExtraLayers(Rect r)
        {

            if (_extraLayers != null)
            {
                foreach (ITexSource source in _extraLayers)
                {
                    GUIStyle layerStyle = new GUIStyle();
                    layerStyle.hover.background  = source.TextureMouseOver;
                    layerStyle.normal.background = source.Texture;

                    GUI.Label(r, new GUIContent("", _tooltipId), layerStyle);
                }
            }

        }

        public InputType DisplayButton()
        {
            return DisplayButton(_optionaDefaultTip);
        }

        public InputType DisplayButton(Rect r)
        {
            return DisplayButton(_optionaDefaultTip, r);
        }

        /// <summary>
        /// A null tip falls back to the default tip given to the constructor.
        /// </summary>
        public InputType DisplayButton(IToolTip tip)
        {
            if (tip != null)
            {
                return DisplayButton(tip, Rect.zero);
            }
            else
            {
                return DisplayButton(_optionaDefaultTip, Rect.zero);
            }
        }

        /// <summary>
        /// Draws the background, then the clickable foreground, then the layers, then tooltip, key
        /// and tutorial handling. Mouse and key input are folded into one InputType.
        /// </summary>
        public InputType DisplayButton(IToolTip tip, Rect definedRect)
        {
            FindTextures();

            InputType result = InputType.None;

            GUI.backgroundColor = BackgroundTint;

            Rect r;

            // Rect.zero selects layout mode: GUILayout reserves GetWidth by GetHeight, and the
            // rectangle is read back with GetLastRect.
            if (definedRect == Rect.zero)
            {
                GUILayout.Label(ButtonText.ColorThisString(TextTint), UiDefStaticHelp.GetBackgroundStyle(BackgroundType, Selected),
                    GUILayout.Width(GetWidth()), GUILayout.Height(GetHeight()));

                r = GUILayoutUtility.GetLastRect();
            }
            else
            {
                GUI.Label(definedRect, ButtonText.ColorThisString(TextTint), UiDefStaticHelp.GetBackgroundStyle(BackgroundType, Selected));

                r = definedRect;
            }


            // Resetting the colour between passes stops the background tint from leaking onto the
            // foreground and later controls.
            GUI.backgroundColor = Color.white;

            LastRectPosition = r;


            GUI.backgroundColor = ForegroundTint;
            if (_keyPressForLeftClick != null)
            {
                _foreGroundContent.text = _keyPressForLeftClick.ToString();
            }

            // Three quarters of the console font size, truncated, so a size of 15 gives 11.
            _foregroundStyle.fontSize = (int) (ConsoleStyles.Instance.FontSize * 0.75f);

            if (GUI.Button(r, _foreGroundContent, _foregroundStyle))
            {
                // Mouse button 0 is left and 2 is middle; any other button index is reported as a
                // right click.
                if (Event.current.button == 0)
                {
                    result = InputType.LeftClick;

                }
                else if (Event.current.button == 2)
                {
                    result = InputType.MiddleClick;
                }
                else
                {
                    result = InputType.RightClick;
                }

                GUISoundManager.GetSingleton().PlayBeep();
            }

            GUI.backgroundColor = Color.white;

            // Layers are drawn after the button so they appear above it.
            ShowExtraLayers(r);

            if (GUI.tooltip == _tooltipId)
            {
                TipDisplayer.Instance.SetTip(tip);
            }

            // A bound key reports LeftClick only if its configured trigger fires and the current
            // event's keyCode is that key. Use() then consumes the event so other controls do not
            // also react.
            if (_keyPressForLeftClick != null)
            {
                bool keyPressed = false;

                if (_keyPressTypeForLeftClick == ButtonType.Down)
                {
                    if (_keyPressForLeftClick.IsKey(KeyInputEventType.KeyDown))
                    {
                        keyPressed = true;
                    }

                }else if (_keyPressTypeForLeftClick == ButtonType.Up)
                {
                    if (_keyPressForLeftClick.IsKey(KeyInputEventType.KeyUp))
                    {
                        keyPressed = true;
                    }
                }
                else if (_keyPressTypeForLeftClick == ButtonType.None)
                {
                   // ButtonType.None never triggers, even when the key is pressed.
                   keyPressed = false;
                }
                else if (_keyPressTypeForLeftClick == ButtonType.Constant)
                {
                    if (_keyPressForLeftClick.IsKey(KeyInputEventType.Held))
                    {
                        keyPressed = true;
                    }
                }
                else
                {
                    AdvLogger.LogEvent("Not yet checked for");
                }

                if (keyPressed)
                {
                    if (Event.current.keyCode == _keyPressForLeftClick.Key)
                    {
                        result = InputType.LeftClick;
                        Event.current.Use();
                        GUISoundManager.GetSingleton().PlayBeep();
                    }
                }
            }

            // Lets the tutorial system highlight this tile's rectangle when it targets this
            // instance.
            if (SeltaVel.Ftd.LearningMaterial.LearningHelp.TutorialSettings.CheckThis.ThisObject(this))
            {
                SeltaVel.Ftd.LearningMaterial.LearningHelp.TutorialSettings.Highlight.ThisRect(r);
            }

            return result;
        }

        public void SetToolTipId(string toolTipIdToUse)
        {
            _tooltipId = toolTipIdToUse;

            if (_foreGroundContent != null)
            {
                _foreGroundContent.tooltip = toolTipIdToUse;
            }
        }

        public void DisplayInactiveButton()
        {
            DisplayInactiveButton(_optionaDefaultTip);
        }

        /// <summary>
        /// Always uses layout mode and draws no ButtonText. It tints through GUI.color instead of
        /// backgroundColor and greys the foreground. Extra layers are drawn before the foreground
        /// here, and a click only plays the failure sound and reports nothing.
        /// </summary>
        public void DisplayInactiveButton(IToolTip tip)
        {
            
            FindTextures();

            GUI.color = BackgroundTint;

            GUILayout.Label("", UiDefStaticHelp.GetBackgroundStyle(BackgroundType, Selected), GUILayout.Width(GetWidth()), GUILayout.Height(GetHeight()));

            Rect r = GUILayoutUtility.GetLastRect();
            ShowExtraLayers(r);

            GUI.color               = Color.grey;

            if (_keyPressForLeftClick != null)
            {
                _foreGroundContent.text = _keyPressForLeftClick.ToString();
            }

            _foregroundStyle.fontSize = (int) (ConsoleStyles.Instance.FontSize * 0.75f);

            if (GUI.Button(r, _foreGroundContent, _foregroundStyle))
            {
                GUISoundManager.GetSingleton().PlayFailure();
            }

            GUI.color               = Color.white;

            if (GUI.tooltip == _tooltipId)
            {
                TipDisplayer.Instance.SetTip(tip);
            }
        }

        public void DisplayText(string text)
        {
            DisplayText(text, _optionaDefaultTip);
        }

        /// <summary>
        /// Falls back to HudKeyButtonDimension times Width unless WidthOverride is set; GetHeight
        /// below does the same for height.
        /// </summary>
        public float GetWidth()
        {
            return WidthOverride == -1 ? ConsoleStyles.Instance.Styles.HudKeyButtonDimension * Width : WidthOverride;
        }

        public float GetHeight()
        {
            return HeightOverride == -1 ? ConsoleStyles.Instance.Styles.HudKeyButtonDimension * Height : HeightOverride;
        }

        /// <summary>
        /// Shows non-clickable wrapped rich text in the background style. Copying the style first
        /// keeps the shared background style unchanged.
        /// </summary>
        public void DisplayText(string text, IToolTip tip)
        {
            FindTextures();

            GUIStyle textStyle = new GUIStyle(UiDefStaticHelp.GetBackgroundStyle(BackgroundType, Selected));
            textStyle.alignment            = TextAnchor.MiddleCenter;
            textStyle.richText             = true;
            textStyle.wordWrap             = true;
            textStyle.normal.textColor     = TextTint;
            textStyle.padding.left         = 5;
            textStyle.padding.right        = 5;
            textStyle.padding.top          = 2;
            textStyle.padding.bottom       = 2;

            textStyle.fontSize = ConsoleStyles.Instance.Styles.FontSize;

            GUILayout.Label(new GUIContent(text, _tooltipId), textStyle, GUILayout.Width(GetWidth()), GUILayout.Height(GetHeight()));

            if (GUI.tooltip == _tooltipId)
            {
                TipDisplayer.Instance.SetTip(tip);
            }

            
        }

        /// <summary>
        /// Null layers are ignored. The list is created on first use, and duplicates are kept and
        /// drawn in the order they were added.
        /// </summary>
        public void AddLayer(ITexSource layer)
        {
            if (layer != null)
            {
                if (_extraLayers == null)
                {
                    _extraLayers = new List<ITexSource>();
                }

                _extraLayers.Add(layer);
            }
        }
    }
}
