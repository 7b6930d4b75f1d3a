/*
 * Event data that pairs a previous and a new buffering time as integers, passed together so a
 * handler can compare them.
 */
using System;

namespace quameVik.Components
{
    public class MediaBufferingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// -1 is only the field default; the single constructor overwrites both values with its
        /// arguments.
        /// </summary>
        private int oldBufferingTime = -1;
        private int newBufferingTime = -1;

        public int OldBufferingTime
        {
            get
            {
                return this.oldBufferingTime;
            }
            set
            {
                this.oldBufferingTime = value;
            }
        }

        public int NewBufferingTime
        {
            get
            {
                return this.newBufferingTime;
            }
            set
            {
                this.newBufferingTime = value;
            }
        }

        public MediaBufferingChangedEventArgs(int oldBufferingTime, int newBufferingTime)
        {
            this.oldBufferingTime = oldBufferingTime;
            this.newBufferingTime = newBufferingTime;
        }
    }
}
