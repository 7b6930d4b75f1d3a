/*
 * Event data that carries the media URL from before and after a change. Both strings are stored as
 * given, so either may be null if the raiser passes null.
 */
using System;

namespace quameVik.Components
{
    public class MediaChangedEventArgs : EventArgs
    {
        private string oldMediaUrl;
        private string newMediaUrl;

        public string OldMediaUrl
        {
            get
            {
                return this.oldMediaUrl;
            }
            set
            {
                this.oldMediaUrl = value;
            }
        }

        public string NewMediaUrl
        {
            get
            {
                return this.newMediaUrl;
            }
            set
            {
                this.newMediaUrl = value;
            }
        }

        public MediaChangedEventArgs(string oldMediaUrl, string newMediaUrl)
        {
            this.oldMediaUrl = oldMediaUrl;
            this.newMediaUrl = newMediaUrl;
        }
    }
}
