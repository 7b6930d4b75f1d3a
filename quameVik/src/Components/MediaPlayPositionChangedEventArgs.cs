/*
 * Event data that holds the playback position from before and after a change, as doubles.
 */
using System;

namespace quameVik.Components
{
    public class MediaPlayPositionChangedEventArgs : EventArgs
    {
        private double oldPosition;
        private double newPosition;

        public double OldPosition
        {
            get
            {
                return this.oldPosition;
            }
            set
            {
                this.oldPosition = value;
            }
        }

        public double NewPosition
        {
            get
            {
                return this.newPosition;
            }
            set
            {
                this.newPosition = value;
            }
        }

        /// <summary>
        /// Both fields start at -1.0, which differs from any position of zero or more, so handlers
        /// can tell this form apart from a real move.
        /// </summary>
        public MediaPlayPositionChangedEventArgs()
        {
            this.oldPosition = -1.0;
            this.newPosition = -1.0;
        }

        /// <summary>
        /// For example, a jump from 12.5 to 30.0 is passed as (12.5, 30.0).
        /// </summary>
        public MediaPlayPositionChangedEventArgs(double oldPosition, double newPosition)
        {
            this.oldPosition = oldPosition;
            this.newPosition = newPosition;
        }
    }
}
