/*
 * Flows its visible interpretters into as many horizontal rows as needed, adjusting the number per
 * row from measurements taken on Repaint. The count starts at all interpretters and drops by one
 * on each repaint where a row's last item ends past the usable width. It grows by one when the
 * width increases, and it is then capped at the number currently visible.
 */
namespace SeltaVel.Ui.Consoles.Segments
{
    using System;
    using System.Linq;
    using UnityEngine;

    public class ScreenSegmentCrammed : ScreenSegmentAbstract
    {
        private float _lastWidthAllowed;
        private readonly float _timeCreated = 0f;
        private int itemsPerRow = 0;

        public ScreenSegmentCrammed(ConsoleUiScreen screen) : base(screen)
        {
            _timeCreated = Time.time;
        }

        protected override void UiEntry(ScreenSegmentDisplayOptions options)
        {
            // Zero means the count is unset, either on the first call or after a frame with
            // nothing visible, so it restarts at the full list size.
            if (itemsPerRow == 0)
            {
                itemsPerRow = Interpretters.Count;
            }

            // Twenty pixels are held back from the master width; for example, 500 wide leaves 480
            // usable.
            float xAvaliable = options.MasterRect.width - 20;
            int count = 0;

            GUILayout.BeginHorizontal(Styles.ConsoleStyles.Instance.Styles.Segments.HorizontalAreaForMeasurement.Style);

            foreach (var interpretter in Interpretters.Where(t => t.ShouldIDisplay()))
            {
                interpretter.Draw(options._s);
                count++;

                if (count >= itemsPerRow)
                {
                    // GetLastRect gives real geometry only during Repaint. For example, with 480
                    // usable, a row-ending item whose right edge is at 510 lowers 5 per row to 4,
                    // and the count never falls below 1. An overflow within the first second after
                    // construction also sets FocusOnTextWindow.
                    if (Event.current.type == EventType.Repaint)
                    {
                        var rect = GUILayoutUtility.GetLastRect();
                        var xExhausted = rect.x + rect.width;
                        if (xExhausted > xAvaliable)
                        {
                            itemsPerRow = Mathf.Max(itemsPerRow - 1, 1);

                            if (Time.time - _timeCreated < 1)
                            {
                                OurScreen.Window.FocusOnTextWindow = true;
                            }
                        }
                    }

                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(Styles.ConsoleStyles.Instance.Styles.Segments.HorizontalAreaForMeasurement.Style);
                    count = 0;
                }
            }

            GUILayout.EndHorizontal();

            if (Event.current.type == EventType.Repaint)
            {
                // A width increase of more than half a pixel since the last repaint tries one more
                // item per row; the next overflow check trims it back if it does not fit.
                if (xAvaliable > _lastWidthAllowed + 0.5f)
                {
                    itemsPerRow += 1;
                }

                _lastWidthAllowed = xAvaliable;
            }

            itemsPerRow = Mathf.Min(itemsPerRow, Interpretters.Count(t => t.ShouldIDisplay()));


        }
    }
}
