/*
 * Tracks the progress of one segment covering the inclusive range From..To, together with how much
 * has arrived, retries, two URLs, timing and a link back to the shared MainInfo. Assigning Url or
 * ReferenceUrl recalculates SubInfoLenght, so that length matches the strings until SubInfoLenght
 * is written directly. IsCompleted and Thruput are not stored; they are worked out from the range,
 * counters and times on each read.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
    public class MultiThreadDownloadSubThreadInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalcSubInfoLength()
        {
            this._subInfoLength = BitConverter.GetBytes(this._from).Length * 3 + Encoding.UTF8.GetBytes(this._url).Length + Encoding.UTF8.GetBytes(this._referenceUrl).Length;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MultiThreadDownloadSubThreadInfo(MultiThreadDownloadEventArgs mainInfo)
		{
			// The URL fields are set before RecalcSubInfoLength runs, because it encodes them and
			// would fail on null.
			this._url = string.Empty;
			this._referenceUrl = string.Empty;
			// MinValue marks a time as not yet set, and CompleteTime relies on this.
			this._startTime = DateTime.MinValue;
			this._completeTime = DateTime.MinValue;
			this._mainInfo = mainInfo;
			this.RecalcSubInfoLength();
		}


        private long _offset;

        private long _subInfoLength;

        private long _from;

        private long _to;

        private long _receiveLength;

        /// <summary>
        /// Baseline that Thruput subtracts from ReceiveLength, so the rate counts only what arrived
        /// after it.
        /// </summary>
        private long _lastReceiveLength;

        private int _retryCount;

        private String _url;

        private String _referenceUrl;

        private DateTime _startTime;

        private DateTime _completeTime;

        private MultiThreadDownloadEventArgs _mainInfo;

        public Int64 OffSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._offset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._offset = value;
            }
        }

        /// <summary>
        /// A direct write replaces the computed value until the next Url or ReferenceUrl assignment
        /// recomputes it.
        /// </summary>
        public Int64 SubInfoLenght
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subInfoLength;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subInfoLength = value;
            }
        }

        public Int64 From
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._from;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._from = value;
            }
        }

        public Int64 To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._to;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._to = value;
            }
        }

        public Int64 ReceiveLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._receiveLength;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._receiveLength = value;
            }
        }

        public String Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._url;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url = value;
                this.RecalcSubInfoLength();
            }
        }

        public String ReferenceUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._referenceUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._referenceUrl = value;
                this.RecalcSubInfoLength();
            }
        }

        public bool IsCompleted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The range is inclusive, so the last received position is From + ReceiveLength -
                // 1. With From 100 and To 199, a ReceiveLength of 100 reaches 199 and completes,
                // while 99 stops at 198 and does not. A To of zero or less never counts as
                // completed.
                if (this._from + this._receiveLength - 1L < this._to || this._to <= 0L)
				{
					return false;
				}
				return true;
            }
        }

        public Int32 RetryCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._retryCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._retryCount = value;
            }
        }

        public DateTime StartTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._startTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._startTime = value;
            }
        }

        public DateTime CompleteTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // While the value is unset, the current time stands in for it, so elapsed-time
                // figures keep growing as the segment runs.
                if (this._completeTime == DateTime.MinValue)
				{
					return DateTime.Now;
				}
				return this._completeTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._completeTime = value;
            }
        }

        public Int64 LastReceiveLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._lastReceiveLength;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lastReceiveLength = value;
            }
        }

        public double Thruput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
				// Rate = (ReceiveLength - LastReceiveLength) / elapsed seconds. For 5000 and 1000
				// over 2 seconds, that is 2000 per second.
				DateTime dateTime = this.CompleteTime;
				TimeSpan ts = dateTime.Subtract(this.StartTime);
				double num = ts.TotalSeconds;
				// An elapsed time of exactly zero is replaced by one second, so the division gives
				// a finite figure instead of infinity or NaN.
				if (num == 0.0)
				{
					num = 1.0;
				}
				return (double)(this.ReceiveLength - this.LastReceiveLength) / num;
			}
        }

        public MultiThreadDownloadEventArgs MainInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._mainInfo;
            }
        }
	}
}
