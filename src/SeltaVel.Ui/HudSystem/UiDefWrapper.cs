/*
 * Adapts a UiDef so it can serve as either the primary element or an additional element of a
 * UiComposite. Linking passes the composite's tooltip id to the definition. Each draw copies the
 * composite's selection and availability onto the definition and shows its button. It then turns
 * the button's input into the composite's click flags.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
    /// <summary>
    ///     This wrapper encases regular UIdefinitions so that they can be used within the system.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class UiDefWrapper<T> : UiSingleBase<T>, IUiSingleAdditional<T>, IUiSinglePrimary<T>
    {
        public UiDef TheDefinition { get; }

        public UiDefWrapper(UiDef theDefinition)
        {
            TheDefinition = theDefinition;
        }

        public override void Link(ICompositeCommands<T> commands)
        {
            base.Link(commands);

            TheDefinition.SetToolTipId(commands.ToolTipIdToUse);
        }

        /// <summary>
        /// As an additional element it is placed with GUILayout inside the primary element's rect
        /// r, then drawn the same way as a primary.
        /// </summary>
        public Rect Draw(Rect r, ICompositeCommands<T> commands)
        {
            GUILayout.BeginArea(r);
            Draw(commands);
            GUILayout.EndArea();

            return TheDefinition.LastRectPosition;
        }

        public Rect Draw(ICompositeCommands<T> commands)
        {
            TheDefinition.SetSelected(commands.ColorChange == ColorChange.Selected);

            // Only Unavailable tints the background. With ColorChangeOption set to Ignore,
            // GetColor returns white, so the tint stays neutral.
            if (commands.ColorChange == ColorChange.Unavailable)
            {
                TheDefinition.BackgroundTint = commands.GetColor(ColorChangeOption);
            }
            else
            {
                TheDefinition.BackgroundTint = Color.white;
            }

            switch (TheDefinition.DisplayButton())
            {
                case InputType.None:
                    break;
                case InputType.LeftClick:
                    commands.LeftClick = true;
                    break;
                case InputType.RightClick:
                    commands.RightClick = true;
                    break;
            }

            // For tooltips
            return TheDefinition.LastRectPosition;
        }
    }
}
