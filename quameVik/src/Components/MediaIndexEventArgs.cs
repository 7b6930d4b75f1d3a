/*
 * Event data that holds one integer play index for a media item.
 */
using System;

namespace quameVik.Components
{
    public class MediaIndexEventArgs : EventArgs
    {
        private int playIndex;

        public int PlayIndex
        {
            get
            {
                return this.playIndex;
            }
            set
            {
                this.playIndex = value;
            }
        }

        /// <summary>
        /// With no argument the index is -1, which lies outside zero-based positions.
        /// </summary>
        public MediaIndexEventArgs()
        {
            this.playIndex = -1;
        }

        public MediaIndexEventArgs(int playIndex)
        {
            this.playIndex = playIndex;
        }
    }
}
