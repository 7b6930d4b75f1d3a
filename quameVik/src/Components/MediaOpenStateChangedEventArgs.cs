/*
 * Event data that holds the WMPOpenState from before and after an open-state change.
 */
using System;

namespace quameVik.Components
{
    public class MediaOpenStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// There is no constructor, so both states keep the enum's default value until a raiser
        /// assigns them through the setters.
        /// </summary>
        private WMPOpenState oldOpenState;
        private WMPOpenState newOpenState;

        public WMPOpenState OldOpenState
        {
            get
            {
                return this.oldOpenState;
            }
            set
            {
                this.oldOpenState = value;
            }
        }

        public WMPOpenState NewOpenState
        {
            get
            {
                return this.newOpenState;
            }
            set
            {
                this.newOpenState = value;
            }
        }
    }
}
