/*
 * Draws a square key icon labelled with a key definition's text and reports clicks on it to the
 * commands object. Draw fixes the rect to KeyDimension on both sides and fits the label's font to
 * the square minus 5 pixels. It then draws the button texture and label and calls Undo on the font
 * size finder. Last, an invisible button over the same rect sets LeftClick or RightClick by mouse
 * button.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public class UiKeyPress<T> : UiSingleBase<T>, IUiSingleAdditional<T>
    {
        private readonly KeyDef _def;

        private Texture2D _tex;
        private readonly GUIContent _content = new GUIContent();
        private readonly StylePlus _textStyle;
        private FontSizeFinder _fontSizeFinder;


        public UiKeyPress(KeyDef def)
        {
            _def = def;
            _tex = R_Icons.Button.Get();
            _textStyle = ConsoleStyles.Instance.Styles.Hud.Key;
            _fontSizeFinder = new FontSizeFinder(_textStyle.Style);
        }

        public override void Link(ICompositeCommands<T> commands)
        {
            base.Link(commands);

            _content.tooltip = commands.ToolTipIdToUse;
        }

        public Rect Draw(Rect r, ICompositeCommands<T> commands)
        {
            r.width = KeyDimension;
            r.height = KeyDimension;

            _content.text = _def.ToString(true);
            _fontSizeFinder.FindSize(_content, KeyDimension-5, KeyDimension-5);

            GUI.DrawTexture(r, _tex);
            _textStyle.Rect(r, _content);
            _fontSizeFinder.Undo();

            // The button has no style, so it only catches clicks over the drawn key; mouse buttons
            // other than left and right set neither flag.
            if (GUI.Button(r, "", GUIStyle.none))
            {
                if (Event.current.button == (int) MouseButtons.Left)
                {
                    commands.LeftClick = true;
                }
                else if (Event.current.button == (int) MouseButtons.Right)
                {
                    commands.RightClick = true;
                }
            }

            return r;
        }
    }
}
