/*
 * Describes one byte range of a download: its inclusive from and to positions, the bytes saved so
 * far, the Range header that requests it, and where its record sits in the resume file.
 */
using MonoMac.Foundation;
using System;
using System.Text;

namespace quameVik.CoreFoundation
{
    public sealed class MultiThreadDownloadSubThreadInfo : NSObject
    {
        #region Field

        long _posLength;

        #endregion

        #region Constructor

        public MultiThreadDownloadSubThreadInfo()
        {
            fromPosition = 0L;
            toPosition = 0L;
            offSet = 0L;
            receivingBytes = 0L;

            rangeKey = string.Empty;
            fileUrl = string.Empty;
            referUrl = string.Empty;

            _posLength = 0L;
            headers = new NSDictionary();
        }
        public MultiThreadDownloadSubThreadInfo(long index)
            : this()
        {
            // offSet holds the index until WriteConfigFile stores the record's file position
            // there.
            this.offSet = index;
        }

        #endregion

        #region Proprety
        public long offSet { get; set; }
        public long positionLength
        {
            // Size of this segment's record in the resume file: six 8-byte integers plus both
            // UTF-8 URLs, e.g. 48 + 30 + 0 = 78 for a 30-byte URL and an empty referrer. A nonzero
            // stored value wins over the computed one.
            get
            {
                var length = BitConverter.GetBytes(0L).LongLength * 6
                            + Encoding.UTF8.GetBytes(this.fileUrl).LongLength
                            + Encoding.UTF8.GetBytes(this.referUrl).LongLength;
                if (_posLength != 0)
                {
                    return _posLength;
                }
                return length;
            }
            set
            {
                this._posLength = value;
            }
        }
        public long fromPosition { get; set; }
        public long toPosition { get; set; }
        public long receivingBytes { get; set; }
        public NSDictionary headers { get; set; }

        public string rangeKey { get; set; }
        public string fileUrl { get; set; }
        public string referUrl { get; set; }

        #endregion

    }
}
