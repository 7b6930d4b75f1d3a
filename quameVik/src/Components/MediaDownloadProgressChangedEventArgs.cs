/*
 * Event data that carries the previous and new download progress as integers, so a handler can see
 * how far progress moved in one update.
 */
using System;

namespace quameVik.Components
{
    public class MediaDownloadProgressChangedEventArgs : EventArgs
    {
        private int oldDownloadProgress;
        private int newDownloadProgress;

        public int OldDownloadProgress
        {
            get
            {
                return this.oldDownloadProgress;
            }
            set
            {
                this.oldDownloadProgress = value;
            }
        }

        public int NewDownloadProgress
        {
            get
            {
                return this.newDownloadProgress;
            }
            set
            {
                this.newDownloadProgress = value;
            }
        }

        /// <summary>
        /// The parameterless form starts both values at zero, and a raiser can fill them in later
        /// through the setters.
        /// </summary>
        public MediaDownloadProgressChangedEventArgs()
        {
            this.oldDownloadProgress = 0;
            this.newDownloadProgress = 0;
        }

        /// <summary>
        /// For example, a step from 40 to 55 is passed as (40, 55).
        /// </summary>
        public MediaDownloadProgressChangedEventArgs(int oldDownloadProgress, int newDownloadProgress)
        {
            this.oldDownloadProgress = oldDownloadProgress;
            this.newDownloadProgress = newDownloadProgress;
        }
    }
}
