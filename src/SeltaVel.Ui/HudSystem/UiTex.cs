/*
 * Draws a KeyDimension-sized square texture at the left or right end of the rect it is given. A
 * click on it counts as a left click for the composite.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    public class UiTex<T> : UiSingleBase<T>, IUiSingleAdditional<T>
    {
        public Texture2D TheTexture { get; }

        public Positioning Positioning { get; }

        public Color Tint { get; set; } = Color.white;


        public UiTex(Texture2D theTexture, Positioning positioning = Positioning.Left)
        {
            TheTexture = theTexture;
            Positioning = positioning;
        }

        public Rect Draw(Rect r, ICompositeCommands<T> commands)
        {
            if (Positioning == Positioning.Right)
            {
                // Right-aligns the square: a rect at x 10 with width 200 and KeyDimension 24 puts
                // it at x 186.
                r.x += r.width - KeyDimension;
            }


            r.width = KeyDimension;
            r.height = KeyDimension;

            GUI.color = commands.GetColor(ColorChangeOption)*Tint;

            if (TheTexture != null)
            {
                GUI.DrawTexture(r, TheTexture);
            }

            // Resets the global GUI tint so later drawing is not coloured.
            GUI.color = Color.white;

            if (GUI.Button(r, "", GUIStyle.none))
            {
                commands.LeftClick = true;
            }

            return r;
        }
    }
}
