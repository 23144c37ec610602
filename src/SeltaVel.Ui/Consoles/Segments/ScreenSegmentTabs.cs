/*
 * Lays tabs out left to right and wraps to a new row when the running total of estimated widths
 * passes the usable width, which is 20 pixels less than the master rect.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System.Linq;
    using SeltaVel.Ui.Consoles.Styles;
    using UnityEngine;

    public class ScreenSegmentTabs : ScreenSegmentAbstract
    {
        public ScreenSegmentTabs(ConsoleUiScreen screen) : base(screen)
        {
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            float xAvaliable = options.MasterRect.width - 20;

            GUILayout.BeginHorizontal(ConsoleStyles.Instance.Styles.Tabs.TabLayout.Style);

            float xTakenAlready = 0;
            float xTaken = 0;
            foreach (var element in this.Interpretters.Where(t => t.ShouldIDisplay()))
            {
                xTaken = element.EstimateRectRequired().x;
                xTakenAlready += xTaken;

                // For example, with 300 usable and three tabs estimated at 120 each, the third tab
                // brings the total to 360. The row is closed, and the new row starts counting from
                // that tab's 120.
                if (xTakenAlready > xAvaliable)
                {
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(ConsoleStyles.Instance.Styles.Tabs.TabLayout.Style);
                    xTakenAlready = xTaken;
                }

                element.Draw(options._s);
            }

            GUILayout.EndHorizontal();
        }
    }
    
}
