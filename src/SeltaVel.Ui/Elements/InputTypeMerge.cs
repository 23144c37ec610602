/*
 * Combines two InputType values by fixed priority: LeftClick beats RightClick, which beats
 * MiddleClick. Anything else gives None, so Merge(MiddleClick, RightClick) returns RightClick.
 */
namespace SeltaVel.Ui.Elements
{
    public static class InputTypeMerge
    {
        public static InputType Merge(InputType a, InputType b)
        {
            if (a == InputType.LeftClick || b == InputType.LeftClick)
            {
                return InputType.LeftClick;
            }
            if (a == InputType.RightClick || b == InputType.RightClick)
            {
                return InputType.RightClick;
            }
            if (a == InputType.MiddleClick || b == InputType.MiddleClick)
            {
                return InputType.MiddleClick;
            }

            return InputType.None;
        }
    }
}
