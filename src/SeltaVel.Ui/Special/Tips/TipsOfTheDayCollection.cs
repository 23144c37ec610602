/*
 * Serves a random tip from a shared static pool. A new tip is chosen at most every ten seconds of
 * real time, checked whenever CurrentTip is read. Constructing an instance replaces the pool with
 * the given tips, dropping any whose text is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Localisation.Widgets;

namespace SeltaVel.Ui.Special.Tips
{
    public class TipsOfTheDayCollection
    {
        private static readonly Random Rng = new Random();

        private static List<LocalStringScraped> _tips = new List<LocalStringScraped>();
        private static string _currentTip = "";
        private static double _changeTime;

        public static string CurrentTip
        {
            get
            {
                NextTip();

                return _currentTip;
            }
        }

        public TipsOfTheDayCollection(List<LocalStringScraped> tips)
        {
            _tips = tips.Where(t => !string.IsNullOrEmpty(t.ToString())).ToList();

            NextTip();
        }

        private static void NextTip()
        {
            if (string.IsNullOrEmpty(_currentTip) ||
                (UnityEngine.Time.realtimeSinceStartup - _changeTime > 10))
            {
                // When the pool is empty, a fixed fallback text is used instead.
                _currentTip = _tips.Count > 0 ? _tips[Rng.Next(_tips.Count)].ToString() : "No tip of the day to display";

                _changeTime = UnityEngine.Time.realtimeSinceStartup;
            }
        }
    }
}
