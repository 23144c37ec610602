/*
 * Bar and Button have empty bodies, so calling either does nothing.
 */
namespace SeltaVel.Ui.HudSystem
{
    public class Examples
    {
        public void Bar()
        {
        }

        public void Button()
        {
        }
    }
}
