/*
 * Event data that holds one media URL string for playback.
 */
using System;

namespace quameVik.Components
{
    public class MediaUrlEventArgs : EventArgs
    {
        private string playUrl;

        public string PlayUrl
        {
            get
            {
                return this.playUrl;
            }
            set
            {
                this.playUrl = value;
            }
        }

        /// <summary>
        /// The parameterless form uses an empty string, so PlayUrl is non-null unless the other
        /// constructor or the setter supplies null.
        /// </summary>
        public MediaUrlEventArgs()
        {
            this.playUrl = "";
        }

        public MediaUrlEventArgs(string playUrl)
        {
            this.playUrl = playUrl;
        }
    }
}
