/*
 * Event data that carries the WMPPlayState from before and after a play-state change. The
 * constructor takes both, so a handler receives the transition as one pair.
 */
using System;

namespace quameVik.Components
{
    public class MediaPlayStateChangedEventArgs : EventArgs
    {
        private WMPPlayState oldPlayState;
        private WMPPlayState newPlayState;

        public WMPPlayState OldPlayState
        {
            get
            {
                return this.oldPlayState;
            }
            set
            {
                this.oldPlayState = value;
            }
        }

        public WMPPlayState NewPlayState
        {
            get
            {
                return this.newPlayState;
            }
            set
            {
                this.newPlayState = value;
            }
        }

        /// <summary>
        /// The argument order is old then new; swapping them would report the transition backwards
        /// to every handler.
        /// </summary>
        public MediaPlayStateChangedEventArgs(WMPPlayState oldPlayState, WMPPlayState newPlayState)
        {
            this.oldPlayState = oldPlayState;
            this.newPlayState = newPlayState;
        }
    }
}
