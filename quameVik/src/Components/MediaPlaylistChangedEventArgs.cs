/*
 * Event data that holds the playlist name from before and after a change, with both names stored
 * as given and not checked.
 */
using System;

namespace quameVik.Components
{
    public class MediaPlaylistChangedEventArgs : EventArgs
    {
        private string oldPlaylistName;
        private string newPlaylistName;

        public string OldPlaylistName
        {
            get
            {
                return this.oldPlaylistName;
            }
            set
            {
                this.oldPlaylistName = value;
            }
        }

        public string NewPlaylistName
        {
            get
            {
                return this.newPlaylistName;
            }
            set
            {
                this.newPlaylistName = value;
            }
        }

        /// <summary>
        /// The argument order is old then new. Either name may be null or empty, since nothing here
        /// tests them.
        /// </summary>
        public MediaPlaylistChangedEventArgs(string oldPlaylistName, string newPlaylistName)
        {
            this.oldPlaylistName = oldPlaylistName;
            this.newPlaylistName = newPlaylistName;
        }
    }
}
