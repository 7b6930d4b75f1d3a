/*
 * Event data holding an integer progress value and a Point, both settable. Because it derives from
 * CancelEventArgs, a handler can also set Cancel to answer the raiser.
 */
using System.ComponentModel;
using System.Drawing;

namespace quameVik
{
    public class ProgressEventArgs : CancelEventArgs
    {
        private int _progressValue;

        private Point _position;

        public int ProgressValue
        {
            get
            {
                return this._progressValue;
            }

            set
            {
                this._progressValue = value;
            }
        }

        public ProgressEventArgs(int progressValue)
        {
            // Position starts as Point.Empty, (0, 0), until a caller assigns it.
            this._position = Point.Empty;
            this._progressValue = progressValue;
        }

        public Point Position
        {
            get
            {
                return this._position;
            }

            set
            {
                this._position = value;
            }
        }
    }
}
