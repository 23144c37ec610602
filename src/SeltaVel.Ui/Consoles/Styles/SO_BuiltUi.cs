/*
 * Groups the built-UI style settings into one ScriptableObject asset: a font size, HUD key sizes,
 * and one settings object per UI area (buttons, windows, sliders, tooltips and so on), each
 * created empty by its initializer. MasterRect gives an origin that RectOnScreen adds to local
 * rectangles.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    public class SO_BuiltUi : ScriptableObject
    {
        public int FontSize;

        /// <summary>
        /// Only the position is offset by MasterRect; width and height come from r unchanged. With
        /// MasterRect at (200, 50) and r = (10, 20, 50, 30), the result is (210, 70, 50, 30);
        /// MasterRect's own size is ignored.
        /// </summary>
        public Rect RectOnScreen(Rect r)
        {
            return new Rect(MasterRect.x + r.x, MasterRect.y + r.y, r.width, r.height);
        }

        public float HudKeyDimension = 30f;

        public float HudKeyButtonDimension = 30f;

        public M_Buttons Buttons = new M_Buttons();

        public M_Windows Windows = new M_Windows();

        public M_Sliders Sliders = new M_Sliders();

        public M_Choices Choices = new M_Choices();

        public M_Display Display = new M_Display();

        public M_TextEdit TextEdit = new M_TextEdit();

        public M_Tabs Tabs = new M_Tabs();

        public M_Segments Segments = new M_Segments();

        public M_Textures Textures = new M_Textures();

        public M_Hud Hud = new M_Hud();

        public M_Tooltip Tooltip = new M_Tooltip();

        public M_UiDef UiDef = new M_UiDef();

        public M_Circuits Circuits = new M_Circuits();

        public M_Lore Lore = new M_Lore();

        /// <summary>
        /// Defaults to a 100 by 100 rectangle at the origin, so RectOnScreen returns r unchanged
        /// until this is moved.
        /// </summary>
        public Rect MasterRect = new Rect(0f, 0f, 100f, 100f);
    }
}
