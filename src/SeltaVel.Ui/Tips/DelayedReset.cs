using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;





namespace SeltaVel.Ui.Tips
{
    /// <summary>
    /// How it works is not obvious from the name. 
    ///
    /// Basically, set a value, which will be used for a number of frames
    ///
    /// In that period of time it can not be overwritten
    /// 
    /// After that, it will fall back to the value you passed in when you constructing the device
    /// </summary>
    public class DelayedReset<T>
    {
        private T _default;
        private T _entry;
        /// <summary>
        /// Counter starts at 0, so the initial entry lasts only until the first CountDown, which
        /// replaces it with the default.
        /// </summary>
        int Counter;

        /// <summary>
        /// The initial entry must be something that can not be set using the property, so it will return to this value in time
        /// </summary>
        public DelayedReset(T initialEntry, T defaultEntry)
        {
            _entry = initialEntry;
            _default = defaultEntry;
        }

        /// <summary>
        /// Set an entry that will last for some number of frames
        /// </summary>
        public T Entry
        {
            get
            {
                return _entry;
            }
            set
            {
                _entry = value;
                // Each set restarts the window at three frames, so a later set replaces the value
                // and extends its life.
                Counter = 3;
            }
        }

        /// <summary>
        /// Count down through the number of frames that preceded a forced reset
        /// </summary>
        public void CountDown()
        {
            // The clamp keeps Counter at 0 rather than going negative. Once at 0, every call
            // writes the default again. For example, a set followed by three calls gives 2, 1,
            // then 0 and a reset.
            Counter--;
            Counter = Mathf.Max(Counter,0);
            if (Counter == 0)
                _entry = _default;
           
        }
        
    }


}
